// Stand-in for DOTween (DG.Tweening): a small tween runner advanced once a frame by the engine's loop.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();
	public delegate void TweenCallback<in T>(T value);

	public enum Ease
	{
		Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic,
		InQuart, OutQuart, InOutQuart, InQuint, OutQuint, InOutQuint, InExpo, OutExpo, InOutExpo,
		InCirc, OutCirc, InOutCirc, InElastic, OutElastic, InOutElastic, InBack, OutBack, InOutBack,
		InBounce, OutBounce, InOutBounce, Flash
	}

	public abstract class Tween
	{
		public object id;
		public object target;
		internal float duration, elapsed;
		internal Ease ease = Ease.OutQuad;
		internal TweenCallback onComplete;
		internal bool active = true;
		Func<Action<float>> starter;
		Action<float> apply;

		internal Tween(object target, float duration, Func<Action<float>> starter)
		{
			this.target = target; this.duration = duration; this.starter = starter;
			DOTween.tweens.Add(this);
		}

		public void Kill(bool complete = false)
		{
			if (!active) return;
			if (complete) { elapsed = duration; Step(0f); }
			active = false;
		}

		// Advances by dt; applies the eased value; completes at the end.
		internal void Step(float dt)
		{
			elapsed += dt;
			apply ??= starter();
			float t = duration <= 0f || elapsed >= duration ? 1f : elapsed / duration;
			apply(Easing.Evaluate(ease, t));
			if (t < 1f || !active) return;
			active = false;
			onComplete?.Invoke();
		}
	}

	public class Tweener : Tween
	{
		internal Tweener(object target, float duration, Func<Action<float>> starter) : base(target, duration, starter) { }
	}

	public static class DOTween
	{
		internal static readonly List<Tween> tweens = new List<Tween>();

		public static int Kill(object targetOrId, bool complete = false)
		{
			int n = 0;
			foreach (var tw in tweens.ToArray())
				if (tw.active && (ReferenceEquals(tw.target, targetOrId) || Equals(tw.id, targetOrId))) { tw.Kill(complete); n++; }
			return n;
		}

		public static int KillAll(bool complete = false)
		{
			int n = 0;
			foreach (var tw in tweens.ToArray()) if (tw.active) { tw.Kill(complete); n++; }
			tweens.Clear();
			return n;
		}

		/// <summary>
		/// This stub advances every live tween by deltaTime and ignores unscaledDeltaTime, unlike
		/// DOTween, whose ManualUpdate moves only tweens set to the manual update type.
		/// </summary>
		public static void ManualUpdate(float deltaTime, float unscaledDeltaTime)
		{
			foreach (var tw in tweens.ToArray())
			{
				if (!tw.active) continue;
				if (tw.target is UnityEngine.Object o && o == null) { tw.active = false; continue; }
				try { tw.Step(deltaTime); }
				catch (Exception e) { tw.active = false; Engine.Fail("tween", e); }
			}
			tweens.RemoveAll(tw => !tw.active);
		}
	}

	public static class DOVirtual
	{
		public static Tweener Float(float from, float to, float duration, TweenCallback<float> onVirtualUpdate) =>
			new Tweener(null, duration, () => t => onVirtualUpdate(from + (to - from) * t));

		public static Tweener Vector3(UnityEngine.Vector3 from, UnityEngine.Vector3 to, float duration, TweenCallback<UnityEngine.Vector3> onVirtualUpdate) =>
			new Tweener(null, duration, () => t => onVirtualUpdate(UnityEngine.Vector3.LerpUnclamped(from, to, t)));
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
			new Tweener(target, duration, () => { var s = target.localScale; return t => target.localScale = Vector3.LerpUnclamped(s, endValue, t); });

		public static Tweener DOScale(this Transform target, float endValue, float duration) =>
			target.DOScale(new Vector3(endValue, endValue, endValue), duration);

		public static Tweener DOScaleY(this Transform target, float endValue, float duration) =>
			new Tweener(target, duration, () =>
			{
				float s = target.localScale.y;
				return t => { var v = target.localScale; v.y = s + (endValue - s) * t; target.localScale = v; };
			});

		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration) =>
			new Tweener(target, duration, () => { var s = target.position; return t => target.position = Vector3.LerpUnclamped(s, endValue, t); });

		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration) =>
			new Tweener(target, duration, () => { var s = target.localPosition; return t => target.localPosition = Vector3.LerpUnclamped(s, endValue, t); });

		// Turns each Euler axis the short way round from the current angles.
		static Vector3 ShortDelta(Vector3 from, Vector3 to)
		{
			static float D(float a, float b) => ((b - a) % 360f + 540f) % 360f - 180f;
			return new Vector3(D(from.x, to.x), D(from.y, to.y), D(from.z, to.z));
		}

		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration) =>
			new Tweener(target, duration, () =>
			{
				var s = target.eulerAngles; var d = ShortDelta(s, endValue);
				return t => target.rotation = Quaternion.Euler(s + d * t);
			});

		public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration) =>
			new Tweener(target, duration, () =>
			{
				var s = target.localEulerAngles; var d = ShortDelta(s, endValue);
				return t => target.localRotation = Quaternion.Euler(s + d * t);
			});

		// A decaying oscillation of all axes around the start scale, ending on it; randomness is not used.
		public static Tweener DOShakeScale(this Transform target, float duration, float strength = 1f, int vibrato = 10, float randomness = 90f, bool fadeOut = true) =>
			new Tweener(target, duration, () =>
			{
				var s = target.localScale;
				return t =>
				{
					float k = t >= 1f ? 0f : strength * MathF.Sin(t * vibrato * MathF.PI) * (fadeOut ? 1f - t : 1f);
					target.localScale = s + new Vector3(k, k, k);
				};
			}) { ease = Ease.Linear };

		public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);
	}

	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
		public static T SetId<T>(this T t, object id) where T : Tween { t.id = id; return t; }
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
	}

	static class Easing
	{
		const float PI = MathF.PI;

		public static float Evaluate(Ease e, float t)
		{
			switch (e)
			{
				case Ease.InSine: return 1f - MathF.Cos(t * PI / 2f);
				case Ease.OutSine: return MathF.Sin(t * PI / 2f);
				case Ease.InOutSine: return -(MathF.Cos(PI * t) - 1f) / 2f;
				case Ease.InQuad: return In(t, 2); case Ease.OutQuad: return Out(t, 2); case Ease.InOutQuad: return InOut(t, 2);
				case Ease.InCubic: return In(t, 3); case Ease.OutCubic: return Out(t, 3); case Ease.InOutCubic: return InOut(t, 3);
				case Ease.InQuart: return In(t, 4); case Ease.OutQuart: return Out(t, 4); case Ease.InOutQuart: return InOut(t, 4);
				case Ease.InQuint: return In(t, 5); case Ease.OutQuint: return Out(t, 5); case Ease.InOutQuint: return InOut(t, 5);
				case Ease.InExpo: return t <= 0f ? 0f : MathF.Pow(2f, 10f * t - 10f);
				case Ease.OutExpo: return t >= 1f ? 1f : 1f - MathF.Pow(2f, -10f * t);
				case Ease.InOutExpo:
					if (t <= 0f || t >= 1f) return t;
					return t < 0.5f ? MathF.Pow(2f, 20f * t - 10f) / 2f : (2f - MathF.Pow(2f, -20f * t + 10f)) / 2f;
				case Ease.InCirc: return 1f - MathF.Sqrt(1f - t * t);
				case Ease.OutCirc: return MathF.Sqrt(1f - (t - 1f) * (t - 1f));
				case Ease.InOutCirc:
					return t < 0.5f ? (1f - MathF.Sqrt(1f - 4f * t * t)) / 2f : (MathF.Sqrt(1f - MathF.Pow(-2f * t + 2f, 2f)) + 1f) / 2f;
				case Ease.InElastic:
					if (t <= 0f || t >= 1f) return t;
					return -MathF.Pow(2f, 10f * t - 10f) * MathF.Sin((10f * t - 10.75f) * (2f * PI / 3f));
				case Ease.OutElastic:
					if (t <= 0f || t >= 1f) return t;
					return MathF.Pow(2f, -10f * t) * MathF.Sin((10f * t - 0.75f) * (2f * PI / 3f)) + 1f;
				case Ease.InOutElastic:
					if (t <= 0f || t >= 1f) return t;
					float s = MathF.Sin((20f * t - 11.125f) * (2f * PI / 4.5f));
					return t < 0.5f ? -MathF.Pow(2f, 20f * t - 10f) * s / 2f : MathF.Pow(2f, -20f * t + 10f) * s / 2f + 1f;
				case Ease.InBack: return 2.70158f * t * t * t - 1.70158f * t * t;
				case Ease.OutBack: { float u = t - 1f; return 1f + 2.70158f * u * u * u + 1.70158f * u * u; }
				case Ease.InOutBack:
				{
					const float c = 1.70158f * 1.525f;
					return t < 0.5f
						? 4f * t * t * ((c + 1f) * 2f * t - c) / 2f
						: (MathF.Pow(2f * t - 2f, 2f) * ((c + 1f) * (2f * t - 2f) + c) + 2f) / 2f;
				}
				case Ease.InBounce: return 1f - OutBounce(1f - t);
				case Ease.OutBounce: return OutBounce(t);
				case Ease.InOutBounce: return t < 0.5f ? (1f - OutBounce(1f - 2f * t)) / 2f : (1f + OutBounce(2f * t - 1f)) / 2f;
				default: return t; // Linear, and Flash with no flashes set
			}
		}

		static float In(float t, int p) => MathF.Pow(t, p);
		static float Out(float t, int p) => 1f - MathF.Pow(1f - t, p);
		static float InOut(float t, int p) => t < 0.5f ? MathF.Pow(2f, p - 1) * MathF.Pow(t, p) : 1f - MathF.Pow(-2f * t + 2f, p) / 2f;

		static float OutBounce(float t)
		{
			const float n = 7.5625f, d = 2.75f;
			if (t < 1f / d) return n * t * t;
			if (t < 2f / d) { t -= 1.5f / d; return n * t * t + 0.75f; }
			if (t < 2.5f / d) { t -= 2.25f / d; return n * t * t + 0.9375f; }
			t -= 2.625f / d; return n * t * t + 0.984375f;
		}
	}
}
