/*
 * Pairs a GameObject with TweenParams<T> settings, marked Serializable so Unity can store both.
 */
using System;
using PathCreation;
using UnityEngine;
using UnityEngine.Events;

namespace GarviLio
{
	[Serializable]
	public class PassingTweenArgs<T>
	{
		public GameObject go;

		public TweenParams<T> tweenParams;
	}
}
