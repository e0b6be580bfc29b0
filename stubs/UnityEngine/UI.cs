// Stand-in for the engine's UI package (UnityEngine.UI, UnityEngine.EventSystems): the widgets keep
// the values the scripts set, for the scripts themselves and for the host's show command.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public class UnityEvent
	{
		readonly List<Action> calls = new List<Action>();
		public void AddListener(Action a) => calls.Add(a);
		public void RemoveAllListeners() => calls.Clear();
		public void Invoke() { foreach (Action a in calls.ToArray()) a(); }
	}
	public class UnityEvent<T>
	{
		readonly List<Action<T>> calls = new List<Action<T>>();
		public void AddListener(Action<T> a) => calls.Add(a);
		public void RemoveAllListeners() => calls.Clear();
		public void Invoke(T v) { foreach (Action<T> a in calls.ToArray()) a(v); }
	}
}

namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour { }
	public class BaseEventData { }
	public class PointerEventData : BaseEventData { }
	public class EventTrigger : MonoBehaviour { }

	/// <summary>Keeps the selected object.</summary>
	public class EventSystem : UIBehaviour
	{
		public static EventSystem current => Object.FindObjectOfType<EventSystem>();
		public GameObject currentSelectedGameObject { get; private set; }
		public GameObject firstSelectedGameObject;
		public void SetSelectedGameObject(GameObject go) { currentSelectedGameObject = go; }
		public void SetSelectedGameObject(GameObject go, BaseEventData data) { currentSelectedGameObject = go; }
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.EventSystems;

	public class Canvas : Behaviour { public int sortingOrder; }
	public class CanvasGroup : Behaviour { public float alpha = 1; public bool interactable = true; }
	public class CanvasScaler : Behaviour { }

	public class Graphic : UIBehaviour
	{
		public Color color = Color.white;
		public Material material;
		public bool raycastTarget = true;
		public RectTransform rectTransform => (RectTransform)transform;
		public Canvas canvas => GetComponentInParent<Canvas>();
		/// <summary>
		/// Sets the alpha at once, ignoring duration and ignoreTimeScale, and changes color; Unity
		/// tweens the CanvasRenderer's alpha over the duration and leaves color as it is.
		/// </summary>
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { color.a = alpha; }
	}
	public class MaskableGraphic : Graphic { }

	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
	public class Text : MaskableGraphic
	{
		public string text = "";
		public int fontSize = 14;
		public Font font;
		public FontStyle fontStyle;
		public float lineSpacing = 1;
	}

	public class Image : MaskableGraphic
	{
		public Sprite sprite;
		Sprite over;
		public Sprite overrideSprite { get => over ?? sprite; set => over = value; }
		float fill = 1;
		public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
		public bool preserveAspect;
		/// <summary>
		/// The body is empty here; Unity resizes the RectTransform to the sprite's pixel size.
		/// </summary>
		public void SetNativeSize() { }
		public enum Type { Simple, Sliced, Tiled, Filled }
		public Type type;
	}

	public class RawImage : MaskableGraphic { public Texture texture; }

	public struct ColorBlock
	{
		public Color normalColor, highlightedColor, pressedColor, disabledColor, selectedColor;
		public float colorMultiplier, fadeDuration;
		public static ColorBlock defaultColorBlock => new ColorBlock
		{
			normalColor = Color.white, highlightedColor = new Color(0.96f, 0.96f, 0.96f), pressedColor = new Color(0.78f, 0.78f, 0.78f),
			disabledColor = new Color(0.78f, 0.78f, 0.78f, 0.5f), selectedColor = new Color(0.96f, 0.96f, 0.96f), colorMultiplier = 1, fadeDuration = 0.1f
		};
	}

	public class Selectable : UIBehaviour
	{
		public bool interactable = true;
		public ColorBlock colors = ColorBlock.defaultColorBlock;
		public Graphic targetGraphic;
		public Image image { get => targetGraphic as Image ?? GetComponent<Image>(); set => targetGraphic = value; }
		public void Select() { EventSystem.current?.SetSelectedGameObject(gameObject); }
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEngine.Events.UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public class Toggle : Selectable
	{
		public bool isOn;
	}

	public class InputField : Selectable
	{
		/// <summary>
		/// Setting text fires no onValueChanged here, unlike Unity's InputField.
		/// </summary>
		public string text = "";
		public int characterLimit;
		public Text textComponent;
		public class OnChangeEvent : UnityEngine.Events.UnityEvent<string> { }
		public OnChangeEvent onValueChanged = new OnChangeEvent();
		public OnChangeEvent onEndEdit = new OnChangeEvent();
	}

	/// <summary>
	/// value is not clamped here; Unity's Slider keeps it between minValue and maxValue.
	/// </summary>
	public class Slider : Selectable { public float value, minValue, maxValue = 1; }
	public class ScrollRect : UIBehaviour { }
	public class LayoutElement : UIBehaviour { }
}
