using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Host
{
	/// <summary>Plays Unity's part for one run: loads scenes, runs the frame loop, turns typed commands into input and prints what they changed.</summary>
	public sealed class Session
	{
		private readonly StringBuilder output = new StringBuilder();
		private readonly Action<string> print;
		/// <summary>
		/// Holds the last snapshot; Do compares against it and then replaces it on each call.
		/// </summary>
		private Dictionary<string, string> before = new Dictionary<string, string>();
		public bool Quit { get; private set; }

		/// <param name="print">Where every line goes (the console for a player; tests read Output).</param>
		public Session(Action<string> print = null)
		{
			this.print = print;
		}

		/// <summary>Everything printed so far.</summary>
		public string Output => output.ToString();

		private void Print(string line)
		{
			output.AppendLine(line);
			print?.Invoke(line);
		}

		/// <summary>Resets the engine, sets the screen size, writes the saved level (as a device with that save would have), seeds Random, opens the first scene and runs its first frame, as Unity does before any input.</summary>
		public Session Start(string scene = "Splash", int? level = null, int? seed = null, int width = 1080, int height = 1920)
		{
			Engine.Reset();
			Screen.width = width;
			Screen.height = height;
			// Set before any scene loads, so the first scene's log lines are captured.
			Engine.Log = Print;
			Engine.SceneBuilder = Scenes.Build;
			if (level.HasValue) Scenes.SaveLevel(level.Value);
			// Without a seed, Random is seeded with 1, so runs repeat.
			UnityEngine.Random.InitState(seed ?? 1);
			Engine.LoadScene(scene);
			Engine.Frame();
			// Baseline, so the first command reports only its own changes.
			before = Snapshot();
			return this;
		}

		/// <summary>Runs one command line and returns what it printed.</summary>
		public string Do(string line)
		{
			// Remembered so that only this call's output is returned.
			int start = output.Length;
			var parts = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// A blank line prints nothing and returns an empty string.
			if (parts.Length == 0) return "";
			Print("> " + line.Trim());
			string scene = Engine.CurrentScene;
			try
			{
				Run(parts[0], parts.Skip(1).ToArray(), string.Join(" ", parts.Skip(1)));
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
			{
				// Only format, index and argument errors are printed this way; other exceptions
				// propagate.
				Print("? " + e.Message);
			}
			var after = Snapshot();
			// After a scene change the entries would all differ, so no diff is printed, but the
			// new snapshot still becomes the baseline.
			if (scene == Engine.CurrentScene) Changes(before, after);
			before = after;
			return output.ToString(start, output.Length - start);
		}

		private static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

		private void Run(string command, string[] a, string rest)
		{
			switch (command)
			{
				case "wait": Engine.Run(F(a[0])); break;
				case "press": Input.Press(new Vector2(F(a[0]), F(a[1]))); Engine.Frame(); break;
				case "move": Input.Move(new Vector2(F(a[0]), F(a[1]))); Engine.Frame(); break;
				case "release": Input.Release(); Engine.Frame(); break;
				case "hold":
					// Presses where the pointer already is, runs S seconds, then releases.
					Input.Press(Input.mousePosition);
					Engine.Run(F(a[0]));
					Input.Release();
					Engine.Frame();
					break;
				case "tap": Tap(rest); break;
				case "click": Click(rest); break;
				// Every word after the label is joined back into the text.
				case "type": if (!Menus.Type(a[0], string.Join(" ", a.Skip(1)))) throw new ArgumentException("no field " + a[0]); break;
				case "key": Input.Key((KeyCode)Enum.Parse(typeof(KeyCode), rest, true)); Engine.Frame(); break;
				case "show": Print(Describe(Find(rest) ?? throw new ArgumentException("no object " + rest))); break;
				case "state": Print(Scenes.State()); break;
				case "quit": Engine.Quit(); Quit = true; break;
				default: Print("? commands: wait S | press X Y | move X Y | release | hold S | tap NAME | click NAME | type LABEL TEXT | key NAME | show NAME | state | quit"); break;
			}
		}

		/// <summary>An active object of that name, else an inactive one.</summary>
		public static GameObject Find(string name) =>
			Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy) ?? Engine.Objects.FirstOrDefault(o => o.name == name);

		private void Tap(string name)
		{
			var go = Find(name) ?? throw new ArgumentException("no object " + name);
			// UI objects get a press at the current pointer position and, if active, a direct
			// OnPointerDown call instead of an aimed press.
			if (go.transform is RectTransform)
			{
				Input.Press(Input.mousePosition);
				Engine.Frame();
				if (go.activeInHierarchy)
					foreach (var h in go.GetComponents<IPointerDownHandler>()) h.OnPointerDown(new PointerEventData { position = Input.mousePosition });
				Input.Release();
				Engine.Frame();
				return;
			}
			var cam = Camera.main ?? throw new ArgumentException("no main camera");
			var collider = go.GetComponent<Collider>();
			// Aims at the collider's bounds centre if there is a collider, else at the transform's
			// position.
			Vector3 point = cam.WorldToScreenPoint(collider != null ? collider.bounds.center : go.transform.position);
			// Only reports a blocking object; the press is sent regardless.
			if (Physics.Raycast(cam.ScreenPointToRay(point), out var hit) && hit.collider.gameObject != go) Print("[tap] " + hit.collider.name + " is in front of " + name);
			Input.Press(new Vector2(point.x, point.y));
			Engine.Frame();
			Input.Release();
			Engine.Frame();
		}

		private void Click(string name)
		{
			var go = Find(name);
			var button = go != null ? go.GetComponent<Button>() : null;
			// With no Button found, the name is tried as a menu label.
			if (button == null)
			{
				if (!Menus.Press(name)) throw new ArgumentException("no button " + name);
			}
			else if (!go.activeInHierarchy || !button.interactable) Print("[click] " + name + " is not active");
			else button.onClick.Invoke();
			// A frame runs after every outcome, including the not-active case.
			Engine.Frame();
		}

		public static string Describe(GameObject go)
		{
			var s = new StringBuilder(go.name + (go.activeInHierarchy ? " active" : " inactive") + " pos=" + go.transform.position);
			string text = TextOf(go);
			if (text != null) s.Append(" text=\"" + text + "\"");
			var graphic = go.GetComponent<Graphic>();
			if (graphic != null) s.Append(" color=" + graphic.color);
			var image = go.GetComponent<Image>();
			if (image != null) s.Append(" fill=" + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
			var button = go.GetComponent<Button>();
			if (button != null) s.Append(" interactable=" + button.interactable);
			return s.ToString();
		}

		/// <summary>
		/// Checks Text first, then TMP_Text, then TextMesh; returns null when none of them is
		/// present.
		/// </summary>
		private static string TextOf(GameObject go) =>
			go.GetComponent<Text>()?.text ?? go.GetComponent<TMPro.TMP_Text>()?.text ?? go.GetComponent<TextMesh>()?.text;

		/// <summary>What a player sees that matters: which UI objects are shown, and every text.</summary>
		private static Dictionary<string, string> Snapshot()
		{
			var d = new Dictionary<string, string>();
			foreach (var go in Engine.Objects)
			{
				string text = TextOf(go);
				if (text != null) d["text " + go.name] = text;
				// Only RectTransform objects get a ui entry; when several objects share a name,
				// the last one's value is kept.
				if (go.transform is RectTransform) d["ui " + go.name] = go.activeInHierarchy ? "shown" : "hidden";
			}
			return d;
		}

		private void Changes(Dictionary<string, string> was, Dictionary<string, string> now)
		{
			// Only keys that are new or changed get printed; keys that disappear are not reported.
			foreach (var kv in now)
				if (!was.TryGetValue(kv.Key, out var old) || old != kv.Value)
					Print(kv.Key.StartsWith("ui ") ? "[ui] " + kv.Key.Substring(3) + " " + kv.Value : "[text] " + kv.Key.Substring(5) + " = \"" + kv.Value + "\"");
		}
	}
}
