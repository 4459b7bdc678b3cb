// Stand-in for the Unity engine: RectTransform (UI layout rectangle of a GameObject).
namespace UnityEngine
{
	/// <summary>Transform of a UI element: anchors, pivot, size and the rectangle they give.</summary>
	public sealed class RectTransform : Transform
	{
		internal Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f);
		internal Vector2 m_AnchorMax = new Vector2(0.5f, 0.5f);
		internal Vector2 m_Pivot = new Vector2(0.5f, 0.5f);
		internal Vector2 m_SizeDelta = new Vector2(100f, 100f);

		internal RectTransform() { }

		/// <summary>Size of the parent rectangle (the screen for a top-level element).</summary>
		Vector2 ParentSize(out Vector2 parentMin)
		{
			RectTransform p = m_Parent as RectTransform;
			if ((object)p == null)
			{
				parentMin = new Vector2(-Screen.width * 0.5f, -Screen.height * 0.5f);
				return new Vector2(Screen.width, Screen.height);
			}
			Rect r = p.rect;
			parentMin = new Vector2(r.x, r.y);
			return new Vector2(r.width, r.height);
		}

		/// <summary>Where the pivot sits, in the parent's space, when anchoredPosition is zero.</summary>
		Vector2 AnchorReference()
		{
			Vector2 pmin;
			Vector2 ps = ParentSize(out pmin);
			float ax = m_AnchorMin.x + (m_AnchorMax.x - m_AnchorMin.x) * m_Pivot.x;
			float ay = m_AnchorMin.y + (m_AnchorMax.y - m_AnchorMin.y) * m_Pivot.y;
			return new Vector2(pmin.x + ps.x * ax, pmin.y + ps.y * ay);
		}

		public Vector2 anchoredPosition
		{
			get
			{
				Vector2 r = AnchorReference();
				return new Vector2(m_LocalPosition.x - r.x, m_LocalPosition.y - r.y);
			}
			set
			{
				Vector2 r = AnchorReference();
				m_LocalPosition = new Vector3(r.x + value.x, r.y + value.y, m_LocalPosition.z);
			}
		}

		public Vector2 anchorMin
		{
			get { return m_AnchorMin; }
			set { Vector2 a = anchoredPosition; m_AnchorMin = value; anchoredPosition = a; }
		}

		public Vector2 anchorMax
		{
			get { return m_AnchorMax; }
			set { Vector2 a = anchoredPosition; m_AnchorMax = value; anchoredPosition = a; }
		}

		public Vector2 pivot
		{
			get { return m_Pivot; }
			set { Vector2 a = anchoredPosition; m_Pivot = value; anchoredPosition = a; }
		}

		public Vector2 sizeDelta
		{
			get { return m_SizeDelta; }
			set { m_SizeDelta = value; }
		}

		/// <summary>The rectangle in local space: sizeDelta plus the stretched part of the parent, around the pivot.</summary>
		public Rect rect
		{
			get
			{
				Vector2 pmin;
				Vector2 ps = ParentSize(out pmin);
				float w = m_SizeDelta.x + ps.x * (m_AnchorMax.x - m_AnchorMin.x);
				float h = m_SizeDelta.y + ps.y * (m_AnchorMax.y - m_AnchorMin.y);
				return new Rect(-m_Pivot.x * w, -m_Pivot.y * h, w, h);
			}
		}
	}
}
