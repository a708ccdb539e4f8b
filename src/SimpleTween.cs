using System;
using System.Collections;
using UnityEngine;

public class SimpleTween
{
	public static SimpleTween instance { get; } = new SimpleTween();

	/// <summary>
	/// For the caller to start as a coroutine: passes the value from "from" to "to" in a straight
	/// line, once a frame, over duration seconds, ending exactly on "to".
	/// </summary>
	public IEnumerator TweenTo(Vector3 from, Vector3 to, float duration, Action<Vector3> onUpdate)
	{
		for (float time = 0f; time < duration; time += Time.deltaTime)
		{
			onUpdate(Vector3.Lerp(from, to, time / duration));
			yield return null;
		}
		onUpdate(to);
	}
}
