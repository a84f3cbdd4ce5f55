// Stand-in for Unity's UI (UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems and the UI
// parts of UnityEngine): plain holders of what the game shows (texts, fills, sprites, alphas), with
// Button.onClick and Toggle.onValueChanged calling their listeners as the real events do.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Keeps the UI state the game sets as plain fields, and UnityEvent calls its listeners in the
	/// order they were added.
	/// </summary>
	public class RectTransform : Transform
	{
		public Vector2 sizeDelta = new Vector2(100, 100), offsetMin, offsetMax;
		public Rect rect { get { return new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y); } }
		internal void Take(Transform t)
		{
			_parent = t._parent; children = t.children;
			if (_parent != null) _parent.children[_parent.children.IndexOf(t)] = this;
			foreach (Transform c in children) c._parent = this;
			localPosition = t.localPosition; localRotation = t.localRotation; localScale = t.localScale;
		}
	}
	public class CanvasGroup : Component { public float alpha = 1f; public bool interactable = true, blocksRaycasts = true; }
	public class Canvas : Behaviour { }
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	[Serializable]
	public class UnityEvent
	{
		List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction a) { listeners.Add(a); }
		public void RemoveAllListeners() { listeners.Clear(); }
		public void Invoke() { foreach (UnityAction a in listeners.ToArray()) a(); }
	}
	[Serializable]
	public class UnityEvent<T0>
	{
		List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> a) { listeners.Add(a); }
		public void Invoke(T0 v) { foreach (UnityAction<T0> a in listeners.ToArray()) a(v); }
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour { }
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
		/// <summary>The alpha that the last CrossFadeAlpha faded to.</summary>
		public float crossFadeAlpha = 1f;
		/// <summary>
		/// The alpha is only recorded at once and duration and ignoreTimeScale are ignored; Unity
		/// fades the rendered alpha over the duration.
		/// </summary>
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { crossFadeAlpha = alpha; }
	}
	public class MaskableGraphic : Graphic { }
	public class Text : MaskableGraphic { public string text = ""; public int fontSize = 14; }
	public class Image : MaskableGraphic
	{
		public Sprite sprite;
		Sprite _overrideSprite;
		/// <summary>As in Unity: the sprite shown, the override if one is set, else sprite.</summary>
		public Sprite overrideSprite { get { return _overrideSprite != null ? _overrideSprite : sprite; } set { _overrideSprite = value; } }
		public float fillAmount = 1f;
	}

	public class Selectable : MonoBehaviour
	{
		public bool interactable = true;
		public Graphic targetGraphic;
		/// <summary>
		/// Only this object's flag counts here; Unity also returns false when a parent CanvasGroup
		/// disallows interaction.
		/// </summary>
		public bool IsInteractable() { return interactable; }
		public Image image { get { return targetGraphic as Image ?? GetComponent<Image>(); } set { targetGraphic = value; } }
	}
	public class Button : Selectable
	{
		[Serializable]
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}
	public class Toggle : Selectable
	{
		[Serializable]
		public class ToggleEvent : UnityEvent<bool> { }
		public ToggleEvent onValueChanged = new ToggleEvent();
		public ToggleGroup group;
		bool _isOn = true;
		public bool isOn
		{
			get { return _isOn; }
			set
			{
				if (_isOn == value) return;
				_isOn = value;
				if (value && group != null) group.NotifyToggleOn(this);
				onValueChanged.Invoke(value);
			}
		}
	}
	public class ToggleGroup : MonoBehaviour
	{
		List<Toggle> toggles = new List<Toggle>();
		public void RegisterToggle(Toggle t) { if (!toggles.Contains(t)) toggles.Add(t); }
		/// <summary>Turns the group's other toggles off.</summary>
		public void NotifyToggleOn(Toggle t) { foreach (Toggle o in toggles.ToArray()) if (o != t) o.isOn = false; }
	}
	public class Slider : Selectable
	{
		[Serializable]
		public class SliderEvent : UnityEvent<float> { }
		public SliderEvent onValueChanged = new SliderEvent();
		float _value;
		/// <summary>
		/// Any value is stored as given; Unity's Slider clamps it to minValue and maxValue.
		/// </summary>
		public float value { get { return _value; } set { if (_value == value) return; _value = value; onValueChanged.Invoke(value); } }
	}
	public class ScrollRect : MonoBehaviour
	{
		public RectTransform content;
		public float horizontalNormalizedPosition;
	}
	public class LayoutGroup : MonoBehaviour { }
	public class GridLayoutGroup : LayoutGroup { }
}

// The game names these namespaces in its using lines and uses none of their types.
namespace UnityEngine.SceneManagement { static class Namespace { } }
namespace UnityEngine.SocialPlatforms { static class Namespace { } }
