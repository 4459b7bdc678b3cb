// Stand-in for the Unity engine: Texture, Texture2D (pixels kept in memory), Sprite and the texture
// enums.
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

	public enum TextureWrapMode
	{
		Repeat = 0,
		Clamp = 1,
		Mirror = 2,
		MirrorOnce = 3
	}

	/// <summary>Base of textures: size and sampling settings.</summary>
	public class Texture : Object
	{
		protected int m_Width;
		protected int m_Height;

		public virtual int width
		{
			get { return m_Width; }
			set { m_Width = value; }
		}

		public virtual int height
		{
			get { return m_Height; }
			set { m_Height = value; }
		}

		public TextureWrapMode wrapMode { get; set; } = TextureWrapMode.Repeat;
	}

	/// <summary>A 2D texture whose pixels are kept as colours (all transparent black when made).</summary>
	public sealed class Texture2D : Texture
	{
		private Color[] m_Pixels;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
		{
			m_Width = width < 0 ? 0 : width;
			m_Height = height < 0 ? 0 : height;
			format = textureFormat;
			m_Pixels = new Color[m_Width * m_Height];
			name = string.Empty;
		}

		public TextureFormat format { get; private set; }

		public override int width
		{
			get { return m_Width; }
			set { throw new InvalidOperationException("Texture2D size cannot be changed."); }
		}

		public override int height
		{
			get { return m_Height; }
			set { throw new InvalidOperationException("Texture2D size cannot be changed."); }
		}

		private int Index(int x, int y)
		{
			if (wrapMode == TextureWrapMode.Clamp)
			{
				x = x < 0 ? 0 : (x >= m_Width ? m_Width - 1 : x);
				y = y < 0 ? 0 : (y >= m_Height ? m_Height - 1 : y);
			}
			else
			{
				x = ((x % m_Width) + m_Width) % m_Width;
				y = ((y % m_Height) + m_Height) % m_Height;
			}
			return y * m_Width + x;
		}

		/// <summary>The pixel at x, y (0,0 is the bottom left); outside coordinates wrap or clamp by wrapMode.</summary>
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
