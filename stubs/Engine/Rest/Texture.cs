// Stand-in for the Unity engine: Texture, Texture2D (pixels kept in memory), Sprite and
// TextureFormat.
using System;

namespace UnityEngine
{
	public enum TextureFormat
	{
		Alpha8 = 1,
		RGB24 = 3,
		RGBA32 = 4,
		ARGB32 = 5
	}

	/// <summary>Base of textures.</summary>
	public class Texture : Object
	{
	}

	/// <summary>A 2D texture whose pixels are kept as colours (all transparent black when made).</summary>
	public sealed class Texture2D : Texture
	{
		private int m_Width;
		private int m_Height;
		private Color[] m_Pixels;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
		{
			m_Width = width < 0 ? 0 : width;
			m_Height = height < 0 ? 0 : height;
			m_Pixels = new Color[m_Width * m_Height];
			name = string.Empty;
		}

		public int width
		{
			get { return m_Width; }
			set { throw new InvalidOperationException("Texture2D size cannot be changed."); }
		}

		public int height
		{
			get { return m_Height; }
			set { throw new InvalidOperationException("Texture2D size cannot be changed."); }
		}

		private int Index(int x, int y)
		{
			x = ((x % m_Width) + m_Width) % m_Width;
			y = ((y % m_Height) + m_Height) % m_Height;
			return y * m_Width + x;
		}

		/// <summary>The pixel at x, y (0,0 is the bottom left); outside coordinates wrap.</summary>
		public Color GetPixel(int x, int y)
		{
			if (m_Pixels.Length == 0) return new Color(0f, 0f, 0f, 0f);
			return m_Pixels[Index(x, y)];
		}

		public void SetPixel(int x, int y, Color color)
		{
			if (m_Pixels.Length == 0) return;
			m_Pixels[Index(x, y)] = color;
		}
	}

	/// <summary>A part of a texture used by the UI.</summary>
	public sealed class Sprite : Object
	{
		private Sprite() { }
	}
}
