// Stand-in for Unity's UI (not the real uGUI): texts, images, sliders and buttons keep their values; the host presses and holds buttons.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	[Serializable]
	public class UnityEvent
	{
		List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call) { listeners.Add(call); }

		public void Invoke()
		{
			foreach (UnityAction call in listeners.ToArray())
			{
				call();
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = new Color(1f, 1f, 1f, 1f);
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		public float fillAmount = 1f;
	}

	public class RawImage : Graphic
	{
	}

	public class Selectable : MonoBehaviour
	{
	}

	public class Button : Selectable
	{
		// Set by the host while a finger holds the button down.
		public bool held;

		// The listeners the scene wires to the button; the host's `press` calls them.
		public UnityEngine.Events.UnityEvent onClick = new UnityEngine.Events.UnityEvent();

		protected bool IsPressed()
		{
			return held && isActiveAndEnabled;
		}
	}

	public class Slider : Selectable
	{
		public float minValue = 0f;
		public float maxValue = 1f;
		float current;

		// Raised when the user moves the slider (the host's `slide`).
		public UnityEngine.Events.UnityEvent onValueChanged = new UnityEngine.Events.UnityEvent();

		public float value
		{
			get { return current; }
			set { current = Math.Min(Math.Max(value, minValue), maxValue); }
		}
	}
}
