// Stand-in for UnityEngine.Events, UnityEngine.EventSystems and UnityEngine.UI (uGUI): property bags; the host dispatches pointer events and button clicks.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) => listeners.Add(call);
		public void RemoveAllListeners() => listeners.Clear();
		public void Invoke() { foreach (var l in listeners.ToArray()) l(); }
	}

	public class UnityEvent<T0>
	{
		readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) => listeners.Add(call);
		public void RemoveAllListeners() => listeners.Clear();
		public void Invoke(T0 arg0) { foreach (var l in listeners.ToArray()) l(arg0); }
	}
}

namespace UnityEngine.EventSystems
{
	public class BaseEventData { }
	/// <summary>
	/// Only position is carried here, unlike Unity's PointerEventData, which also holds the button,
	/// delta, press position and raycast results.
	/// </summary>
	public class PointerEventData : BaseEventData { public Vector2 position { get; set; } }
	public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
	public abstract class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine.UI
{
	using UnityEngine.EventSystems;

	public abstract class Graphic : UIBehaviour
	{
		public Color color { get; set; } = Color.white;
		public RectTransform rectTransform => transform as RectTransform;
	}

	public abstract class MaskableGraphic : Graphic { }

	public class Text : MaskableGraphic
	{
		public string text { get; set; } = "";
	}

	public class Image : MaskableGraphic
	{
		float _fillAmount = 1f;
		public float fillAmount { get => _fillAmount; set => _fillAmount = Mathf.Clamp01(value); }
	}

	public class Selectable : UIBehaviour { public bool interactable { get; set; } = true; }

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEngine.Events.UnityEvent { }
		public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
	}

	public class Shadow : UIBehaviour { public Color effectColor { get; set; } = new Color(0f, 0f, 0f, 0.5f); }
	public class Outline : Shadow { }
}
