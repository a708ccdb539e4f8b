using System;
using System.Collections;
using System.Runtime.InteropServices;
using UnityEngine;

public static class Utils
{
	/// <summary>
	/// All helpers here return null, so passing their result to StartCoroutine starts nothing and
	/// no callback runs.
	/// </summary>
	public static IEnumerator MoveTo(this Transform _obj, Vector3 _movementPoint, float _animTime, [Optional, DefaultParameterValue(0f)] float _delayBeforeStart, [Optional] Action _OnStart, [Optional] Action _OnComplete, [Optional] Action _OnUpdate, bool _isLocal = false)
	{
		return null;
	}

	public static IEnumerator MoveToRectTranform(this RectTransform _obj, Vector3 _movementPoint, float _animTime, [Optional, DefaultParameterValue(0f)] float _delayBeforeStart, [Optional] Action _OnStart, [Optional] Action _OnComplete, [Optional] Action _OnUpdate)
	{
		return null;
	}

	public static IEnumerator RotateTo(this Transform _obj, Vector3 RotateTo, float _animTime, [Optional] Action _OnComplete, [Optional] Action _OnUpdate, bool _islocal = false)
	{
		return null;
	}

	public static IEnumerator RotateToWithQuaternion(this Transform _obj, Quaternion RotateTo, float _animTime, [Optional] Action _OnComplete, [Optional] Action _OnUpdate)
	{
		return null;
	}

	public static IEnumerator TranslateByTransform(this Transform _obj, Transform _other, float _animTime, [Optional, DefaultParameterValue(0f)] float _delayBeforeStart, [Optional] Action _OnStart, [Optional] Action _OnComplete, [Optional] Action _OnUpdate)
	{
		return null;
	}

	public static IEnumerator MoveRotateTo(this Transform _obj, Vector3 _movementPoint, Vector3 RotateTo, float _animTime, [Optional, DefaultParameterValue(0f)] float _delayBeforeStart, [Optional] Action _OnStart, [Optional] Action _OnComplete, [Optional] Action _OnUpdate, bool _islocal = false)
	{
		return null;
	}

	public static IEnumerator ShakeSign(this Transform _obj, float _animTime, float speed, float amount)
	{
		return null;
	}

	public static IEnumerator RunCoCurrent(this GameObject _obj, float _runForSeconds, [Optional, DefaultParameterValue(0f)] float _delayBeforeStart, [Optional] Action _OnStart, [Optional] Action _OnUpdate, [Optional] Action _OnComplete)
	{
		return null;
	}

	/// <summary>
	/// Unlike GameManager's private RunAfter, this extension takes the callback through _OnComplete
	/// rather than a single action.
	/// </summary>
	public static IEnumerator RunAfter(this GameObject _obj, float _AnimTime, [Optional] Action _OnUpdate, [Optional] Action _OnComplete)
	{
		return null;
	}

	/// <summary>
	/// Has no body, so the given routine keeps running.
	/// </summary>
	public static void TryStopRoutine(this MonoBehaviour behaviour, Coroutine routine)
	{
	}
}
