using System;
using EasingFunction;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Serializable, so Unity stores each point's timing, target and event with its owner.
/// </summary>
[Serializable]
public class CamMovementPoint
{
	public float delayBefore;

	public float delayAfter;

	public float animationTime;

	public Vector3 movementPoint;

	public Vector3 rotationPoint;

	public Ease easeType;

	public UnityEvent eventS;

	public bool isLocal;

	public bool isRotating;

	public bool breakMovement;
}
