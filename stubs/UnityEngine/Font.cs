// Stand-in for Unity's dynamic font and its texture: not Unity, nothing is rasterized. The texture
// keeps the glyphs requested, one uv slot each, in the order of size, style and char; a request that
// adds glyphs lays the texture out again, so slots move, and calls textureRebuildCallback. Metrics
// follow one rule on the size: a box size/2 wide and size high, an advance of size*3/5; a control
// char has no glyph, so its box and advance are zero.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum FontStyle
	{
		Normal
	}

	public enum TextAlignment
	{
		Left,
		Center,
		Right
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public struct CharacterInfo
	{
		public Rect vert;
		public Rect uv;
		public float width;
		public bool flipped;
	}

	public class Font : Object
	{
		public Action textureRebuildCallback;
		public Material material = new Material { mainTexture = new Texture2D() };
		private readonly List<long> glyphs = new List<long>();

		private static long Key(char ch, int size, FontStyle style)
		{
			return ((long)size << 32) | ((long)style << 16) | ch;
		}

		/// <summary>
		/// False for a glyph not requested yet.
		/// </summary>
		public bool GetCharacterInfo(char ch, out CharacterInfo info, int size, FontStyle style)
		{
			info = new CharacterInfo();
			int slot = glyphs.BinarySearch(Key(ch, size, style));
			if (slot < 0)
			{
				return false;
			}
			int side = (int)Math.Ceiling(Math.Sqrt(glyphs.Count));
			info.uv = new Rect((float)(slot % side) / side, (float)(slot / side) / side, 1f / side, 1f / side);
			if (!char.IsControl(ch))
			{
				info.vert = new Rect(0, 0, size / 2, size);
				info.width = size * 3 / 5;
			}
			return true;
		}

		public void RequestCharactersInTexture(string characters, int size, FontStyle style)
		{
			int count = glyphs.Count;
			foreach (char ch in characters)
			{
				int slot = glyphs.BinarySearch(Key(ch, size, style));
				if (slot < 0)
				{
					glyphs.Insert(~slot, Key(ch, size, style));
				}
			}
			if (glyphs.Count > count && textureRebuildCallback != null)
			{
				textureRebuildCallback();
			}
		}
	}
}
