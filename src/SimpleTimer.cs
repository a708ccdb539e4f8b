using System;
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
		return base.StartCoroutine(base.gameObject.RunAfter(time, null, onComplete));
	}

	public static SimpleTimer instance;
}
