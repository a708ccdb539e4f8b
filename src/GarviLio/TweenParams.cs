/*
 * Serializable set of tween settings, generic over the type T used by the callbacks and
 * onCompleteParams.
 */
using UnityEngine;
using System;

namespace GarviLio
{
    [Serializable]
    public class TweenParams<T>
    {
        /// <summary>
        /// Value fields are nullable, so null means "not set" and is distinct from zero or false.
        /// </summary>
        public Vector3? toVector3;
        public Vector3? fromVector3;

        public Vector2? toVector2;
        public Vector2? fromVector2;

        public bool? isRectTransform;
        public float? x;
        public float? y;
        public float? z;

        public float? time;
        public float? delay;

        public bool? isLocal;

        public bool? stopPreviousTweens;
        public bool? forceStopPreviousTweens;
        public bool? cannotStopFromOutside;
        public Color? color;

        /// <summary>
        /// Easing uses the iTween library's EaseType values.
        /// </summary>
        public iTween.EaseType? easeType;

        public Action<T> onComplete;
        public Action<T> onStart;

        public T onCompleteParams;
        /// <summary>
        /// Plain string id with no default; null unless a caller sets it.
        /// </summary>
        public string id;
    }
}
