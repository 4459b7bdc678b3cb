// Stand-in for the Unity engine: LayerMask (layer bit mask, layer names).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// A bit mask of layers (bit n = layer n), convertible to and from int. Layer names: the engine's built-in ones
	/// (Default 0, TransparentFX 1, Ignore Raycast 2, Water 4, UI 5) plus any the host names with AddLayer (the
	/// project's own layers, set in the editor's tag manager in the engine).
	/// </summary>
	[Serializable]
	public struct LayerMask
	{
		private int m_Mask;

		private static readonly Dictionary<int, string> builtIn = new Dictionary<int, string>
		{
			{ 0, "Default" }, { 1, "TransparentFX" }, { 2, "Ignore Raycast" }, { 4, "Water" }, { 5, "UI" }
		};

		private static readonly Dictionary<int, string> layerNames = new Dictionary<int, string>(builtIn);

		public static implicit operator int(LayerMask mask) { return mask.m_Mask; }

		public static implicit operator LayerMask(int intVal)
		{
			LayerMask mask;
			mask.m_Mask = intVal;
			return mask;
		}

		/// <summary>The layer index of the name, or -1 when no layer has that name.</summary>
		public static int NameToLayer(string layerName)
		{
			foreach (KeyValuePair<int, string> pair in layerNames)
				if (pair.Value == layerName)
					return pair.Key;
			return -1;
		}

		/// <summary>The name of the layer, or "" when it has none.</summary>
		public static string LayerToName(int layer)
		{
			string name;
			return layerNames.TryGetValue(layer, out name) ? name : "";
		}

		/// <summary>Host hook (not engine API): names a user layer (index 0..31), as the project's layer settings do.</summary>
		internal static void AddLayer(string name, int index)
		{
			if (index < 0 || index > 31)
				throw new ArgumentOutOfRangeException("index", "Layer index must be 0..31.");
			layerNames[index] = name;
		}

		/// <summary>Host hook (not engine API): forgets the layers added with AddLayer.</summary>
		internal static void ResetLayers()
		{
			layerNames.Clear();
			foreach (KeyValuePair<int, string> pair in builtIn)
				layerNames[pair.Key] = pair.Value;
		}
	}
}
