using System;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Moves the glass bridge camera between its views; the last view is the whole bridge.
/// </summary>
public class SquidJumpCamController : MonoBehaviour
{
	public Transform[] views;
	public float duration = 0.5f;

	public void ChangeCamera(int index, Action onComplete = null)
	{
		this.transform.DOKill();
		this.transform.DOMove(this.views[index].position, this.duration);
		this.transform.DORotate(this.views[index].eulerAngles, this.duration).OnComplete(() => onComplete?.Invoke());
	}

	/// <summary>
	/// The fail view: the whole bridge, where the fall is seen.
	/// </summary>
	public void Swap()
	{
		this.ChangeCamera(this.views.Length - 1);
	}
}
