using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Timers run on this object, so they outlive the object that asked for them.
/// </summary>
public class SimpleTimer : MonoBehaviour
{
	private void Awake()
	{
		SimpleTimer.instance = this;
	}

	public Coroutine CreateTimer(float time, Action onComplete)
	{
		return base.StartCoroutine(this.RunAfter(time, onComplete));
	}

	private IEnumerator RunAfter(float time, Action onComplete)
	{
		yield return new WaitForSeconds(time);
		onComplete();
	}

	public static SimpleTimer instance;
}
