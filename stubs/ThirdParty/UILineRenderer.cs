// Stand-in for the Unity UI Extensions package: UnityEngine.UI.Extensions.UILineRenderer (a UI
// graphic drawing lines; the game only names the type). Nothing is drawn.
namespace UnityEngine.UI.Extensions
{
	/// <summary>A UI line graphic.</summary>
	public class UILineRenderer : MaskableGraphic
	{
	}
}
