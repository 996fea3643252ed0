/*
 * Caches per-character glyph data for one Unity dynamic font so text renderers can draw each
 * character as its own sprite. GetChar finds or creates an entry for a character, size and style,
 * reads its metrics and UV rectangle from the font and builds a Sprite on the font texture. Each
 * new entry is also filed in a size-and-style group through a weak reference. AddString loads a
 * whole string and asks the font to add it to its texture. When the font rebuilds its texture,
 * OnTextureRebuild requests recently used characters again, refreshes every cached sprite and
 * re-sets the text of each DynamicFontTextRenderer it finds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace EasyMotion2D
{
	internal class DynamicFontWrapper
	{
		public class DynamicChar
		{
			public char ch;
			public int size;
			public FontStyle style;
			public float lastUseTime;
			public FontChar chr = new FontChar();

			public DynamicChar(char ch, int size, UnityEngine.FontStyle style, float time)
			{
				this.ch = ch;
				this.size = size;
				this.style = style;
				this.lastUseTime = time;
			}
		}

		/// <summary>
		/// Static scratch buffer shared by all wrappers for building request strings, with room for
		/// 8192 characters.
		/// </summary>
		private static char[] buf = new char[8192];
		private Font font;
		private Dictionary<int, DynamicChar> chars = new Dictionary<int, DynamicChar>();
		/// <summary>
		/// Weak lists keyed by size in the upper 16 bits and style in the lower bits, read on
		/// rebuild to pick the characters to request again. The chars dictionary holds every entry
		/// strongly, so these references stay alive as long as the wrapper does.
		/// </summary>
		private Dictionary<int, List<WeakReference>> styleGroup = new Dictionary<int, List<WeakReference>>();

		public DynamicFontWrapper(Font font)
		{
			this.font = font;
			// Subscribes to the font's rebuild event so the cached UVs can be refreshed when the
			// font texture changes.
			font.textureRebuildCallback += this.OnTextureRebuild;
		}

		/// <summary>
		/// For each size-and-style group, unpacks the key, gathers the characters used within the
		/// last 10 seconds into buf and requests them again. Older entries are dropped from their
		/// group. Then it re-reads the info for every cached character into its sprite and re-sets
		/// the text of each renderer.
		/// </summary>
		private void OnTextureRebuild()
		{
			float now = Time.realtimeSinceStartup;
			foreach (int key in styleGroup.Keys)
			{
				// For example, group key (24 << 16) | 1 unpacks to size 24 and style 1.
				int size = key >> 16;
				FontStyle style = (FontStyle)(key & 0xFFFF);
				List<WeakReference> chList = styleGroup[key];
				int count = chList.Count;
				if (count > 0)
				{
					int charCount = 0;
					for (int i = 0; i < count; )
					{
						if (chList[i].IsAlive)
						{
							DynamicChar chr = (DynamicChar)chList[i].Target;
							if (now - chr.lastUseTime < 10.0f)//if did not used for 10 seconds,don't request this char any more
							{
								buf[charCount] = chr.ch;
								charCount++;
								i++;
							} else
							{
								// Swap-remove: the last entry moves into slot i and i stays the
								// same, so the moved entry is checked next; order within the group
								// is not kept.
								int index = chList.Count - 1;
								chList[i] = chList[index];
								chList.RemoveAt(index);
								count--;
							}
						}
					}
                    font.RequestCharactersInTexture(new string(buf, 0, charCount), size, style);
				}
			}
			// Every cached character is refreshed, including those just dropped from their group,
			// because chars still holds them.
			foreach (DynamicChar chr in chars.Values)
			{
				CharacterInfo ci = new CharacterInfo();
				font.GetCharacterInfo(chr.ch, out ci, chr.size, chr.style);
				chr.chr.width = (int)ci.vert.width;
				chr.chr.height = (int)ci.vert.height;
				chr.chr.xAdvance = (int)ci.width;
				// A new sprite is created only when none exists; otherwise the existing sprite
				// object is reused, so renderers holding it keep the same reference.
				if (chr.chr.sprite == null)
				{
					Sprite spr = ScriptableObject.CreateInstance<Sprite>();
					spr.image = font.material.mainTexture as Texture2D;
					spr.Init();
					chr.chr.sprite = spr;
				}

				SetCharSprite(ci, chr.chr.sprite);
			}
			UnityEngine.Object[] renders = UnityEngine.Object.FindObjectsOfType(typeof(DynamicFontTextRenderer));
			foreach (DynamicFontTextRenderer renderer in renders)
			{
				// Assigning text to itself runs its setter, which loads the glyphs again and
				// rebuilds that renderer's layout.
				renderer.text = renderer.text;
			}
		}

		/// <summary>
		/// Gives each character of str a cache entry through GetChar, then asks the font to render
		/// the whole string at that size and style.
		/// </summary>
		public void AddString(string str, int size, FontStyle style)
		{

			float now = Time.realtimeSinceStartup;
			for (int i = 0; i < str.Length; i++)
			{
				GetChar(str[i], size, style, now);
			}
			font.RequestCharactersInTexture(str, size, style);
		}

		/// <summary>
		/// Refills a FontChar whose id holds the character. If the font has no info for it yet, it
		/// requests just that character and reads again. It then copies the size and advance and
		/// updates the sprite, creating one if needed.
		/// </summary>
		public void RefreshChar(FontChar ch, int size, FontStyle style)
		{
			CharacterInfo ci = new CharacterInfo();
			if (!font.GetCharacterInfo((char)ch.id, out ci, size, style))
			{
				buf[0] = (char)ch.id;
				font.RequestCharactersInTexture(new string(buf[0], 1), size, style);
				font.GetCharacterInfo((char)ch.id, out ci, size, style);
			}

			ch.width = (int)ci.vert.width;
			ch.height = (int)ci.vert.height;
			ch.xAdvance = (int)ci.width;
			if (ch.sprite == null)
			{
				Sprite spr = ScriptableObject.CreateInstance<Sprite>();
				spr.image = font.material.mainTexture as Texture2D;
				spr.Init();
				ch.sprite = spr;
			}
			SetCharSprite(ci, ch.sprite);

		}

		public FontChar GetChar(char ch,int size,FontStyle style, float time)
		{
			DynamicChar chr = null;
			// Character bits sit at 0 and up, style from bit 16 and size from bit 24. For example,
			// 'A' (65) at size 20 with style 1 gives 65 | (20 << 24) | (1 << 16) = 335609921.
			int key = ch | (size << 24) | (((int)style)<<16);
			if (!chars.TryGetValue(key, out chr))
			{	
				chr = new DynamicChar(ch, size, style, time);

				chars.Add(key, chr);
				CharacterInfo info = new CharacterInfo();
				// The info is read without requesting the character first, so the metrics may
				// still be zero; a zero xAdvance makes the renderer call RefreshChar.
				font.GetCharacterInfo(ch, out info, size, style);
				chr.chr.id = ch;
				chr.chr.width = (int)info.vert.width;
				chr.chr.height = (int)info.vert.height;
				chr.chr.xAdvance = (int)info.width;
				Sprite spr =  ScriptableObject.CreateInstance<Sprite>();
				spr.image = font.material.mainTexture as Texture2D;
				spr.Init();
				SetCharSprite(info,spr);
				chr.chr.sprite = spr;
				// The group key uses a different layout from the char key: size 20 with style 1
				// gives (20 << 16) | 1 = 1310721.
				int group_key = (size << 16) | (int)style;

				List<WeakReference> chList = null;
				if(!styleGroup.TryGetValue(group_key, out chList))
				{
					chList = new List<WeakReference>();
					styleGroup.Add(group_key, chList);
				}
				chList.Add(new WeakReference(chr));
			} else
			{
				// A repeat lookup renews the last-use time that the 10-second rule in
				// OnTextureRebuild checks, and rebuilds the sprite only when it is missing.
				chr.lastUseTime = Time.realtimeSinceStartup;
				if (chr.chr.sprite == null)
				{
					Sprite spr = ScriptableObject.CreateInstance<Sprite>();
					spr.image = font.material.mainTexture as Texture2D;
					spr.Init();
					CharacterInfo info = new CharacterInfo();
					font.GetCharacterInfo(ch, out info, size, style);
					SetCharSprite(info, spr);
					chr.chr.width = (int)info.vert.width;
					chr.chr.height = (int)info.vert.height;
					chr.chr.xAdvance = (int)info.width;
					chr.chr.sprite = spr;
				}
			}
			return chr.chr;
		}

		/// <summary>
		/// Writes the glyph quad into the sprite. The vertices are lt, rt, rb, lb, offset from
		/// ci.vert's corner by its width and height. A flipped glyph gets UVs (right, top), (right,
		/// bottom), (left, bottom), (left, top). Otherwise the uv rect is inverted vertically, so
		/// the first two corners get y + height and the last two get y.
		/// </summary>
		private static void SetCharSprite(CharacterInfo ci, Sprite spr)
		{
			Vector2 lt = new Vector2(ci.vert.x, ci.vert.y);
			Vector2 rt = lt + new Vector2(ci.vert.width, 0);
			Vector2 lb = lt + new Vector2(0, ci.vert.height);
			Vector2 rb = lt + new Vector2(ci.vert.width, ci.vert.height);
			spr.vertices[0] = lt;
			spr.vertices[1] = rt;
			spr.vertices[2] = rb;
			spr.vertices[3] = lb;
			if (ci.flipped)
			{
				float l = ci.uv.x,
					b = ci.uv.y + ci.uv.height,
					r = ci.uv.xMax,
					t = ci.uv.y;
				spr.uvs[0] = new Vector2(r, t);
				spr.uvs[1] = new Vector2(r, b);
				spr.uvs[2] = new Vector2(l, b);
				spr.uvs[3] = new Vector2(l, t);
			} else
			{
				Rect r = ci.uv;
				r.y = ci.uv.y + ci.uv.height;
				r.height = -ci.uv.height;
				float l = r.x,
					b = r.y + r.height,
					rr = r.xMax,
					t = r.y;

				spr.uvs[0] = new Vector2(l, t);
				spr.uvs[1] = new Vector2(rr, t);
				spr.uvs[2] = new Vector2(rr, b);
				spr.uvs[3] = new Vector2(l, b);
			}
		}
	}
}
