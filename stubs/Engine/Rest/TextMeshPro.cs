// Stand-in for the TextMesh Pro package (TMPro): TMP_Text and TextMeshProUGUI keep their
// text, size and colour; nothing is drawn.
using System.Text;
using UnityEngine.UI;

namespace TMPro
{
	/// <summary>Base of the TextMesh Pro texts.</summary>
	public abstract class TMP_Text : MaskableGraphic
	{
		private string m_Text = string.Empty;

		public virtual string text
		{
			get { return m_Text; }
			set { m_Text = value ?? string.Empty; }
		}

		public float fontSize { get; set; } = 36f;

		/// <summary>Takes the builder's current characters.</summary>
		public void SetText(StringBuilder sourceText)
		{
			text = sourceText != null ? sourceText.ToString() : string.Empty;
		}
	}

	/// <summary>A TextMesh Pro text in a UI canvas.</summary>
	public class TextMeshProUGUI : TMP_Text
	{
	}
}
