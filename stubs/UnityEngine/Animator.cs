// Stand-in for Unity's Animator: a store of parameters and played states; the clips are blank placeholders that the host declares, each sending its animation event after its length.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		private sealed class Clip
		{
			public string key;
			public float length;
			public string method;
			public object argument;
		}

		private sealed class Pending
		{
			public Animator animator;
			public Clip clip;
			public float time;
		}

		private static readonly List<Pending> pending = new List<Pending>();
		private readonly List<Clip> clips = new List<Clip>();
		public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public readonly Dictionary<int, float> layerWeights = new Dictionary<int, float>();
		/// <summary>Every trigger, bool, integer, float and state call in order, as "SetTrigger slap" or "Play Idle".</summary>
		public readonly List<string> history = new List<string>();
		public RuntimeAnimatorController runtimeAnimatorController;
		public float speed = 1f;
		public bool applyRootMotion;

		/// <summary>Declares a blank clip: played by the trigger, bool, state or "integer=value" named key, it sends method(argument) to this object after length seconds.</summary>
		public void AddClip(string key, float length, string method, object argument = null) => clips.Add(new Clip { key = key, length = length, method = method, argument = argument });

		private void Played(string key)
		{
			foreach (var clip in clips.Where(c => c.key == key))
				pending.Add(new Pending { animator = this, clip = clip, time = Time.time + clip.length });
		}

		internal static void Tick()
		{
			foreach (var p in pending.Where(p => p.time <= Time.time).ToList())
			{
				pending.Remove(p);
				if (p.animator && p.animator.isActiveAndEnabled) Engine.SendToObject(p.animator.gameObject, p.clip.method, p.clip.argument);
			}
		}

		internal static void Clear() => pending.Clear();

		private static readonly Dictionary<int, string> hashes = new Dictionary<int, string>();

		public static int StringToHash(string name)
		{
			int hash = name.GetHashCode();
			hashes[hash] = name;
			return hash;
		}

		private static string Named(int id) => hashes.TryGetValue(id, out var n) ? n : id.ToString();

		public void SetTrigger(string name)
		{
			parameters[name] = true;
			history.Add("SetTrigger " + name);
			Played(name);
		}

		public void SetBool(string name, bool value)
		{
			// As in Unity, a bool or an integer set to the value it holds (false or 0 if never set) plays nothing again.
			bool changed = !Equals(parameters.GetValueOrDefault(name, false), value);
			parameters[name] = value;
			history.Add("SetBool " + name + " " + value);
			if (value && changed) Played(name);
		}

		public void SetBool(int id, bool value) => SetBool(Named(id), value);

		public void SetTrigger(int id) => SetTrigger(Named(id));

		public void SetInteger(string name, int value)
		{
			bool changed = !Equals(parameters.GetValueOrDefault(name, 0), value);
			parameters[name] = value;
			history.Add("SetInteger " + name + " " + value);
			if (changed) Played(name + "=" + value);
		}

		public int GetInteger(string name) => parameters.TryGetValue(name, out var v) && v is int i ? i : 0;

		public void SetFloat(string name, float value)
		{
			parameters[name] = value;
			history.Add("SetFloat " + name + " " + value);
		}

		public float GetFloat(string name) => parameters.TryGetValue(name, out var v) && v is float f ? f : 0f;

		public void Play(string stateName, int layer = -1, float normalizedTime = 0f)
		{
			history.Add("Play " + stateName);
			Played(stateName);
		}

		public void SetLayerWeight(int layerIndex, float weight) => layerWeights[layerIndex] = weight;

		public void Rebind() => parameters.Clear();
	}
}
