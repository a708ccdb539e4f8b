/*
 * Coroutine helpers written as extension methods. MoveTo and RunAfter return iterators that do
 * nothing until a MonoBehaviour passes them to StartCoroutine. MoveTo moves a transform linearly
 * toward a point, and RunAfter counts down frame by frame; both call optional callbacks along the
 * way. TryStopRoutine stops a routine only when one was stored.
 */
using System;
using System.Collections;
using UnityEngine;

public static class Utils
{
	/// <summary>
	/// Moves the object to the point over _animTime after the delay, _OnUpdate each frame and
	/// _OnComplete at the end. The helpers that still return null have no caller: StartCoroutine
	/// throws on a null routine.
	/// </summary>
	public static IEnumerator MoveTo(this Transform _obj, Vector3 _movementPoint, float _animTime, float _delayBeforeStart = 0f, Action _OnStart = null, Action _OnComplete = null, Action _OnUpdate = null, bool _isLocal = false)
	{
		yield return new WaitForSeconds(_delayBeforeStart);
		if (_OnStart != null)
		{
			_OnStart();
		}
		// The start is read after the delay and after _OnStart, so anything that moves the object
		// during the wait changes the starting point.
		Vector3 start = _isLocal ? _obj.localPosition : _obj.position;
		// time / _animTime runs from 0 toward 1 in frame-time steps: with _animTime 1 and
		// 0.25-second frames, the object is placed at 0, 0.25, 0.5 and 0.75 of the way. An
		// _animTime of zero or less skips the loop entirely.
		for (float time = 0f; time < _animTime; time += Time.deltaTime)
		{
			Utils.Place(_obj, Vector3.Lerp(start, _movementPoint, time / _animTime), _isLocal);
			if (_OnUpdate != null)
			{
				_OnUpdate();
			}
			yield return null;
		}
		// The loop stops short of 1, so this step places the object exactly on the point before
		// _OnComplete runs.
		Utils.Place(_obj, _movementPoint, _isLocal);
		if (_OnComplete != null)
		{
			_OnComplete();
		}
	}

	private static void Place(Transform _obj, Vector3 _point, bool _isLocal)
	{
		if (_isLocal)
		{
			_obj.localPosition = _point;
			return;
		}
		_obj.position = _point;
	}

	public static IEnumerator MoveToRectTranform(this RectTransform _obj, Vector3 _movementPoint, float _animTime, float _delayBeforeStart = 0f, Action _OnStart = null, Action _OnComplete = null, Action _OnUpdate = null)
	{
		return null;
	}

	public static IEnumerator RotateTo(this Transform _obj, Vector3 RotateTo, float _animTime, Action _OnComplete = null, Action _OnUpdate = null, bool _islocal = false)
	{
		return null;
	}

	public static IEnumerator RotateToWithQuaternion(this Transform _obj, Quaternion RotateTo, float _animTime, Action _OnComplete = null, Action _OnUpdate = null)
	{
		return null;
	}

	public static IEnumerator TranslateByTransform(this Transform _obj, Transform _other, float _animTime, float _delayBeforeStart = 0f, Action _OnStart = null, Action _OnComplete = null, Action _OnUpdate = null)
	{
		return null;
	}

	public static IEnumerator MoveRotateTo(this Transform _obj, Vector3 _movementPoint, Vector3 RotateTo, float _animTime, float _delayBeforeStart = 0f, Action _OnStart = null, Action _OnComplete = null, Action _OnUpdate = null, bool _islocal = false)
	{
		return null;
	}

	public static IEnumerator ShakeSign(this Transform _obj, float _animTime, float speed, float amount)
	{
		return null;
	}

	public static IEnumerator RunCoCurrent(this GameObject _obj, float _runForSeconds, float _delayBeforeStart = 0f, Action _OnStart = null, Action _OnUpdate = null, Action _OnComplete = null)
	{
		return null;
	}

	public static IEnumerator RunAfter(this GameObject _obj, float _AnimTime, Action _OnUpdate = null, Action _OnComplete = null)
	{
		// _OnUpdate runs on every frame until the time is up, then _OnComplete runs. With
		// _AnimTime zero or less, only _OnComplete runs, at once on the first step.
		for (float time = 0f; time < _AnimTime; time += Time.deltaTime)
		{
			if (_OnUpdate != null)
			{
				_OnUpdate();
			}
			yield return null;
		}
		if (_OnComplete != null)
		{
			_OnComplete();
		}
	}

	/// <summary>
	/// Stops the routine if there is one.
	/// </summary>
	public static void TryStopRoutine(this MonoBehaviour behaviour, Coroutine routine)
	{
		if (routine != null)
		{
			behaviour.StopCoroutine(routine);
		}
	}
}
