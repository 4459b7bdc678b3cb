// Stand-in for the Unity engine: uGUI (UnityEngine.UI Graphic, MaskableGraphic, Image, RawImage,
// Text, Selectable, Button, Slider, CanvasScaler) and UnityEngine.Canvas. Nothing is drawn.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	/// <summary>The root of a UI.</summary>
	public sealed class Canvas : Behaviour
	{
	}
}

namespace UnityEngine.UI
{
	/// <summary>Base of what the UI draws: a colour on a RectTransform.</summary>
	public abstract class Graphic : UIBehaviour
	{
		public virtual Color color { get; set; } = new Color(1f, 1f, 1f, 1f);

		/// <summary>The RectTransform of the graphic's object.</summary>
		public RectTransform rectTransform
		{
			get
			{
				RectTransform rt = transform as RectTransform;
				return rt != null ? rt : GetComponent<RectTransform>();
			}
		}

	}

	/// <summary>A graphic that masks can clip.</summary>
	public abstract class MaskableGraphic : Graphic
	{
	}

	/// <summary>Shows a sprite; fillAmount (0..1) is how much of it is shown.</summary>
	public class Image : MaskableGraphic
	{
		private float m_FillAmount = 1f;

		public Sprite sprite { get; set; }

		public float fillAmount
		{
			get { return m_FillAmount; }
			set { m_FillAmount = value < 0f ? 0f : (value > 1f ? 1f : value); }
		}
	}

	/// <summary>Shows a texture.</summary>
	public class RawImage : MaskableGraphic
	{
	}

	/// <summary>Shows a string.</summary>
	public class Text : MaskableGraphic
	{
		private string m_Text = string.Empty;

		public virtual string text
		{
			get { return m_Text; }
			set { m_Text = value ?? string.Empty; }
		}
	}

	/// <summary>Base of the controls the user can use while interactable.</summary>
	public class Selectable : UIBehaviour
	{
		public bool interactable { get; set; } = true;

		/// <summary>Interactable, enabled and on an active object.</summary>
		public bool IsInteractable()
		{
			return interactable && enabled && gameObject.activeInHierarchy;
		}
	}

	/// <summary>A button: a click calls onClick.</summary>
	public class Button : Selectable, IPointerClickHandler
	{
		[Serializable]
		public class ButtonClickedEvent : UnityEvent
		{
		}

		private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

		internal override void OnInstantiated(Component source)
		{
			base.OnInstantiated(source);
			m_OnClick = (ButtonClickedEvent)m_OnClick.CloneWithListeners();
		}

		public ButtonClickedEvent onClick
		{
			get { return m_OnClick; }
			set { m_OnClick = value; }
		}

		/// <summary>A click on an interactable button invokes onClick.</summary>
		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (!IsInteractable()) return;
			m_OnClick.Invoke();
		}
	}

	/// <summary>
	/// A slider: value stays within minValue..maxValue (whole numbers when wholeNumbers); a change
	/// of value calls onValueChanged once, and changing the limits re-clamps the value.
	/// </summary>
	public class Slider : Selectable
	{
		[Serializable]
		public class SliderEvent : UnityEvent<float>
		{
		}

		private float m_MinValue;
		private float m_MaxValue = 1f;
		private bool m_WholeNumbers;
		private float m_Value;
		private SliderEvent m_OnValueChanged = new SliderEvent();

		internal override void OnInstantiated(Component source)
		{
			base.OnInstantiated(source);
			m_OnValueChanged = (SliderEvent)m_OnValueChanged.CloneWithListeners();
		}

		public SliderEvent onValueChanged
		{
			get { return m_OnValueChanged; }
			set { m_OnValueChanged = value; }
		}

		public float minValue
		{
			get { return m_MinValue; }
			set { if (m_MinValue != value) { m_MinValue = value; Set(m_Value, true); } }
		}

		public float maxValue
		{
			get { return m_MaxValue; }
			set { if (m_MaxValue != value) { m_MaxValue = value; Set(m_Value, true); } }
		}

		public bool wholeNumbers
		{
			get { return m_WholeNumbers; }
			set { if (m_WholeNumbers != value) { m_WholeNumbers = value; Set(m_Value, true); } }
		}

		public virtual float value
		{
			get { return m_WholeNumbers ? MathF.Round(m_Value) : m_Value; }
			set { Set(value, true); }
		}

		private float ClampValue(float input)
		{
			float v = input < m_MinValue ? m_MinValue : (input > m_MaxValue ? m_MaxValue : input);
			if (m_WholeNumbers) v = MathF.Round(v);
			return v;
		}

		private void Set(float input, bool sendCallback)
		{
			float newValue = ClampValue(input);
			if (m_Value == newValue) return;
			m_Value = newValue;
			if (sendCallback) m_OnValueChanged.Invoke(newValue);
		}
	}

	/// <summary>How a canvas scales with the screen.</summary>
	public class CanvasScaler : UIBehaviour
	{
	}
}
