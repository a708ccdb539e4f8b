using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// A component on the camera: each point of the camera path holds its timing, target and event, and
/// moves its own transform, the camera.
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
		yield return new WaitForSeconds(delayBefore);
		if (isLocal)
			transform.DOLocalMove(movementPoint, animationTime).SetEase(easeType);
		else
			transform.DOMove(movementPoint, animationTime).SetEase(easeType);
		if (isRotating)
			transform.DORotate(rotationPoint, animationTime).SetEase(easeType);
		yield return new WaitForSeconds(animationTime + delayAfter);
	}

	/// <summary>
	/// Runs beside the movement: fires eventS as the move starts, and again each move time while a
	/// point that breaks the movement holds the path, until the next point stops it.
	/// </summary>
	public IEnumerator MoveCameraRoutine2()
	{
		yield return new WaitForSeconds(delayBefore);
		do
		{
			eventS.Invoke();
			yield return new WaitForSeconds(animationTime + delayAfter);
		}
		while (breakMovement);
	}
}
