// Stand-in for the Facebook Unity SDK (Facebook.Unity) and its example console bases: no network; requests are logged and answered at once.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace Facebook.Unity
{
	public delegate void InitDelegate();
	public delegate void HideUnityDelegate(bool isUnityShown);
	public delegate void FacebookDelegate<T>(T result) where T : IResult;
	public enum HttpMethod { GET, POST, DELETE }

	public interface IResult
	{
		string Error { get; }
		string RawResult { get; }
		bool Cancelled { get; }
		IDictionary<string, object> ResultDictionary { get; }
	}
	public interface IGraphResult : IResult { Texture2D Texture { get; } }
	public interface IPayResult : IResult { }

	class Result : IGraphResult, IPayResult
	{
		public string Error { get; set; }
		public string RawResult { get; set; }
		public bool Cancelled { get; set; }
		public IDictionary<string, object> ResultDictionary { get; set; }
		public Texture2D Texture { get; set; }

		public Result(Dictionary<string, object> answer)
		{
			ResultDictionary = answer;
			RawResult = JsonSerializer.Serialize(answer, new JsonSerializerOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping });
		}
	}

	public static class FB
	{
		public static bool IsInitialized { get; private set; }

		public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null, string authResponse = null)
		{
			IsInitialized = true;
			Debug.Log("[facebook] init");
			onInitComplete?.Invoke();
		}

		public static void ActivateApp() => Debug.Log("[facebook] activate app");

		public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null) =>
			Debug.Log("[facebook] " + logEvent + (valueToSum.HasValue ? " " + valueToSum.Value.ToString(CultureInfo.InvariantCulture) : "")
				+ " {" + string.Join(", ", (parameters ?? new Dictionary<string, object>()).Select(kv => kv.Key + "=" + System.Convert.ToString(kv.Value, CultureInfo.InvariantCulture))) + "}");

		// The Graph service stand-in: answers with a description of the request it received.
		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, WWWForm formData = null)
		{
			var form = new Dictionary<string, int>();
			if (formData != null)
			{
				foreach (var f in formData.fields) form[f.Key] = System.Text.Encoding.UTF8.GetByteCount(f.Value ?? "");
				foreach (var b in formData.binaryData) form[b.Key] = b.Value?.Length ?? 0;
			}
			Debug.Log("[facebook] " + method + " " + query + (form.Count > 0 ? " {" + string.Join(", ", form.Select(kv => kv.Key + "=" + kv.Value + " bytes")) + "}" : ""));
			if (string.IsNullOrEmpty(query)) { callback?.Invoke(new Result(new Dictionary<string, object> { ["error"] = "empty query" }) { Error = "empty query" }); return; }
			var result = new Result(new Dictionary<string, object> { ["query"] = query, ["method"] = method.ToString(), ["form"] = form });
			if (query.Contains("picture")) result.Texture = new Texture2D(50, 50, TextureFormat.RGB24, false);
			callback?.Invoke(result);
		}

		public static class Canvas
		{
			// The payment stand-in: every payment is answered as cancelled and unpaid.
			public static void Pay(string product, string action = "purchaseitem", int quantity = 1, int? quantityMin = null, int? quantityMax = null,
				string requestId = null, string pricepointId = null, string testCurrency = null, FacebookDelegate<IPayResult> callback = null)
			{
				Debug.Log("[facebook] pay " + product + " " + action + " x" + quantity);
				callback?.Invoke(new Result(new Dictionary<string, object> { ["product"] = product, ["status"] = "unpaid", ["cancelled"] = true }) { Cancelled = true });
			}
		}
	}
}

namespace Facebook.Unity.Example
{
	internal abstract class ConsoleBase : MonoBehaviour
	{
		static ConsoleBase active;
		static string pending;
		static bool matched;
		static readonly List<string> drawn = new List<string>();
		static readonly HashSet<string> fields = new HashSet<string>();
		static readonly Dictionary<string, string> typed = new Dictionary<string, string>();

		protected virtual void OnGUI() { }

		protected bool Button(string label)
		{
			drawn.Add(label);
			if (pending != label) return false;
			pending = null;
			matched = true;
			return true;
		}

		// A field takes what was typed into it since the last draw.
		protected void LabelAndTextField(string label, ref string text)
		{
			if (typed.Remove(label, out var t)) text = t;
			fields.Add(label);
		}

		// Draws the active menu once; it becomes the active one on its Start.
		protected void Draw()
		{
			active = this;
			drawn.Clear();
			fields.Clear();
			OnGUI();
		}

		// The host's button press: redraws the active menu with that button down; false if no button had that label.
		public static bool Press(string label)
		{
			pending = label;
			matched = false;
			if (active) active.Draw();
			pending = null;
			if (!matched) Debug.Log("[menu] no button " + label + (active ? " (buttons: " + string.Join(", ", drawn) + ")" : ""));
			return matched;
		}

		// The host's typing: the active menu's field of that label takes the text on its next draw; false if it drew no such field.
		public static bool Type(string label, string text)
		{
			if (!active || !fields.Contains(label)) return false;
			typed[label] = text;
			return true;
		}
	}

	internal abstract class MenuBase : ConsoleBase
	{
		protected abstract void GetGui();

		protected override void OnGUI() => GetGui();

		protected virtual void Start() => Draw();

		protected void HandleResult(IResult result)
		{
			if (result == null) { Debug.Log("[menu] result: null"); return; }
			string said;
			if (!string.IsNullOrEmpty(result.Error)) said = "error " + result.Error;
			else if (result.Cancelled) said = "cancelled " + result.RawResult;
			else said = result.RawResult;
			Debug.Log("[menu] result: " + said);
		}
	}
}
