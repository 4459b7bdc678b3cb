// Stand-in for the UIBitmapFont text component (a bitmap-font text of the HUD): its text and colour
// are kept; nothing is drawn.
using UnityEngine;

/// <summary>A bitmap-font text: a string and a colour.</summary>
public class UIBitmapFont : MonoBehaviour
{
	public string text = string.Empty;

	public Color color = new Color(1f, 1f, 1f, 1f);
}
