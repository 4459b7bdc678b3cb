using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// The required Canvas and CanvasScaler are added with this component, so it can always reach both.
/// </summary>
[RequireComponent(typeof(Canvas))]
[RequireComponent(typeof(CanvasScaler))]
public partial class TGCanvasResizer : MonoBehaviour
{
};
