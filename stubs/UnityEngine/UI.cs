// Stand-in for the Unity engine: the UI (Text, Image, Button, Slider, CanvasRenderer) and UnityEvent.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class CanvasRenderer : Component { }
}

namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public abstract class UnityEventBase { }

	public class UnityEvent : UnityEventBase
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void RemoveListener(UnityAction call) { listeners.Remove(call); }
		/// <summary>Calls the listeners that were there when it started.</summary>
		public void Invoke() { foreach (UnityAction call in listeners.ToList()) call(); }
	}
}

namespace UnityEngine.UI
{
	public class Graphic : EventSystems.UIBehaviour { }

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Selectable : EventSystems.UIBehaviour
	{
		public bool interactable = true;
		/// <summary>
		/// Here image is the Image component on the same object; in Unity it is the target graphic
		/// cast to Image.
		/// </summary>
		public Image image => GetComponent<Image>();
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : Events.UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public class Slider : Selectable
	{
		float current;
		public float value { get => current; set => current = Mathf.Clamp01(value); }
	}
}
