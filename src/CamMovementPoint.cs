using System;
using System.Collections;
using EasingFunction;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// A component: each point of the camera path is an object holding its timing, target and event.
/// </summary>
[Serializable]
public class CamMovementPoint : MonoBehaviour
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

	public UnityEvent onPointReachedComplete;

	public IEnumerator MoveCameraRoutine()
	{
		yield break;
	}

	public IEnumerator MoveCameraRoutine2()
	{
		yield break;
	}
}
