/*
 * Draws a string as one sprite per character on the SpriteRenderer base, using glyph sprites from
 * the DynamicFontWrapper shared for the chosen font. Setting text, font, fontSize, fontStyle or
 * spacing loads the needed glyphs through the wrapper and then rebuilds the layout in updateText.
 * updateText clears the renderer, attaches one sprite per character and moves a pen right along
 * each line and down between lines. With textArea on, lines break at '\n' or when the next glyph
 * would pass textAreaSize.x, alignText shifts each finished line, and drawing stops below
 * textAreaSize.y. When the font texture is rebuilt, the wrapper re-sets text on every renderer it
 * finds, so the layout is rebuilt with new UVs.
 */
using System.Collections.Generic;
using UnityEngine;

namespace EasyMotion2D
{
	[ExecuteInEditMode]
    public class DynamicFontTextRenderer : SpriteRenderer
	{
		[SerializeField]
		private string _text;
		[SerializeField]
		private Font _font;
		[SerializeField]
		private int _fontSize;
		[SerializeField]
		private FontStyle _fontStyle;

		#region TextArea
		public UnityEngine.TextAlignment textAlignment;
		
		public bool textArea;//if (true) automic line break,text align by textAlignment
		public Vector2 textAreaSize = new Vector2(100, 50);
		
		#endregion
		
		private bool _isInit = false;


		private DynamicFontWrapper _fontWrapper = null;

		public DynamicFontTextRenderer()
		{

		}

		[SerializeField]
		protected Color _colorLT = Color.white;
		[SerializeField]
		protected Color _colorRT = Color.white;
		[SerializeField]
		protected Color _colorLB = Color.white;
		[SerializeField]
		protected Color _colorRB = Color.white;

		[SerializeField]
		protected Vector2 _spacing = Vector2.zero;

		public string text
		{
			get { return _text; }
			// Resets the working corner colours from the serialized ones, loads glyphs for the new
			// string at the current size and style, then stores it and rebuilds the layout.
			set
			{ 
				__colorLT = _colorLT;
				__colorRT = _colorRT;
				__colorLB = _colorLB;
				__colorRB = _colorRB;

				if (_fontWrapper != null)
				{
					_fontWrapper.AddString(value, fontSize, fontStyle);	
				}

				_text = value;
				updateText(text);
			}
		}

		public Font font
		{
			get { return _font; }
			set
			{ 
				_font = value;
				if (_font != null)
				{
					_fontWrapper = DynamicFontManager.instance.GetFont(_font);
					
				} 

				SetFont(text,fontSize, fontStyle);
				updateText(text);
			}
		}
		public int fontSize
		{
			get { return _fontSize; }
			set
			{ 
				// SetFont receives the new size directly, because _fontSize is only assigned after
				// this call.
				SetFont(text, value, _fontStyle);
				_fontSize = value;
				updateText(text);
			}
		}
		public FontStyle fontStyle
		{
			get { return _fontStyle; }
			set
			{
				SetFont(text, _fontSize, value);
				_fontStyle = value;
				updateText(text);
			}
		}
		/// <summary>
		/// The getters read the __color working fields, which the text setter and updateText reset
		/// from the serialized _color fields; the setters write both.
		/// </summary>
		public Color colorLT
		{
			get { return __colorLT; }
			set { _colorLT = __colorLT = value; }
		}
		public Color colorRT
		{
			get { return __colorRT; }
			set { _colorRT = __colorRT = value; }
		}
		public Color colorLB
		{
			get { return __colorLB; }
			set { _colorLB = __colorLB = value; }
		}
		public Color colorRB
		{
			get { return __colorRB; }
			set { _colorRB = __colorRB = value; }
		}

		public Vector2 spacing
		{
			get { return _spacing; }
			set
			{ _spacing = value; 
				updateText(text);
			}
		}

		/// <summary>
		/// On the first enable, runs the font and text setters so a serialized font and string get
		/// a wrapper and a layout; _isInit keeps later re-enables from repeating this.
		/// </summary>
		void OnEnable()
		{
			base.OnEnable();
			if (!_isInit)
			{
				font = _font;
				text = text;
				_isInit = true;
			} 
		}

		void OnDestroy()
		{
			// Goes through the font setter with null, so its closing updateText call returns early
			// because font is null.
			font = null;
			base.OnDestroy();
		}

		void SetFont(string newStr, int newSize, FontStyle newStyle)
		{
			if (_fontWrapper != null)
			{
				_fontWrapper.AddString(newStr, newSize, newStyle);
			}
		}


		private static Vector3[] vecBuf = new Vector3[4];
		/// <summary>
		/// Fetches the wrapper if a font is set but none was fetched yet, and returns early if the
		/// renderer can't draw. Otherwise it asks the wrapper for each character's glyph, breaks or
		/// wraps the line when needed, attaches the glyph sprite at the pen and moves the pen by
		/// xAdvance plus spacing.x.
		/// </summary>
		void updateText(string text)
		{
			if (_fontWrapper == null && font != null)
			{
				_fontWrapper = DynamicFontManager.instance.GetFont(font);
				SetFont(text, fontSize, fontStyle);
			}

			if (font == null || _fontWrapper == null  || !enabled
				|| renderMode == null || !gameObject.active)
			{
				return;
			}

			float curOffsetX = 0;
			float curOffsetY = 0;

			// The renderer is cleared before the empty-text check, so setting an empty string
			// removes all previously drawn glyphs.
			base.Clear();
           
			__colorLT = _colorLT;
			__colorRT = _colorRT;
			__colorLB = _colorLB;
			__colorRB = _colorRB;
			if (text.Length == 0)
			{
				return;
			}

			this.Resize(text.Length * 2);

			textSpriteTransforms.Clear();

			// This timestamp is passed to GetChar, which stamps it on glyph entries created during
			// this pass.
			float time = Time.realtimeSinceStartup;
			int length = text.Length;
			for (int i = 0; i < length; i++)
			{
				char ch = text[i];
				// '\r' always starts a new line, but '\n' does so only in textArea mode. For
				// example, fontSize 20 and spacing.y 4 move the pen 24 units down per line. The
				// break character itself still goes on to GetChar below.
				if ((textArea && ch == '\n') || ch == '\r')
				{
					alignText(curOffsetX);

					curOffsetX = 0;
					curOffsetY -= fontSize + spacing.y;
				}

				FontChar chr = _fontWrapper.GetChar(ch, fontSize, fontStyle, time);
				if (chr == null)
				{
					continue;
				}
				// The wrap test uses the glyph's xOffset, not its full advance. With
				// textAreaSize.x 100 and the pen at 95, a glyph with xOffset 6 gives 101 and
				// starts a new line.
				if (textArea && curOffsetX + chr.xOffset >= textAreaSize.x)
				{
					alignText(curOffsetX);

					curOffsetX = 0;
					curOffsetY -= fontSize + spacing.y;
				}

				// Stops once the pen is below the box height, after a break or a wrap; the remaining chars are not drawn.
				if (textArea && curOffsetY < -textAreaSize.y)//drop below this line
				{
					break;
				}

				int spriteIndex = AttachSprite(chr.sprite);
				SpriteTransform trans = GetSpriteTransform(spriteIndex);
				textSpriteTransforms.Add(trans);
				// y grows negative downward and yOffset is subtracted. For example, at fontSize 20
				// with no spacing, a glyph with yOffset 3 on the second line sits at y = -23.
				trans.position = new Vector2(curOffsetX + chr.xOffset, curOffsetY - chr.yOffset);
				// The layer is the number of characters left, masked to its low four bits, so it
				// cycles through 0 to 15. In an 18-character string, index 0 gets 18 & 15 = 2.
				trans.layer = (length - i) & 0x0f;

                if (chr.xAdvance == 0)//font not complete,update it
				{
					chr.id = ch;
					// RefreshChar fills this same FontChar object, so the advance added just below
					// already uses the refreshed value.
					_fontWrapper.RefreshChar(chr, fontSize, fontStyle);
				}
                curOffsetX += chr.xAdvance + spacing.x;
			}

			// The last line is aligned here, because only breaks and wraps align the lines before
			// it.
			alignText(curOffsetX);
			if (updateMode == SpriteRendererUpdateMode.LateUpdate)
			Apply();
		}
		
		/// <summary>
		/// Sprite transforms of the line being built; alignText shifts them and then empties the
		/// list.
		/// </summary>
		private List<SpriteTransform> textSpriteTransforms = new List<SpriteTransform>();

		/// <summary>
		/// Shifts the current line by the free width left in the text area: half of it for Center,
		/// all of it for Right, and nothing for Left. For example, textAreaSize.x 100 and a line
		/// width of 60 give 20 for Center and 40 for Right. Outside textArea it changes nothing,
		/// and updateText clears the list at the start of each pass.
		/// </summary>
		private void alignText(float xOffset)
		{
			
			if (!textArea)
				return;
			float startOffset = 0;
			
			if (textAlignment == UnityEngine.TextAlignment.Center)
			{
				startOffset = (textAreaSize.x - xOffset) * 0.5f;
			}
			if (textAlignment == UnityEngine.TextAlignment.Right)
			{
				startOffset = (textAreaSize.x - xOffset);
			}
			
			
			foreach (SpriteTransform st in textSpriteTransforms)
			{
				st.position.x += startOffset;
			}
			
			textSpriteTransforms.Clear();
		}

		/// <summary>
		/// In the editor, outlines the text area in world space, running right and down from the
		/// object's origin.
		/// </summary>
		void OnDrawGizmosSelected()
		{
			if (textArea)
			{
				vecBuf[0] = transform.TransformPoint(new Vector3(0, 0, 0));
				vecBuf[1] = transform.TransformPoint(new Vector3(textAreaSize.x, 0, 0));
				vecBuf[2] = transform.TransformPoint(new Vector3(textAreaSize.x, -textAreaSize.y, 0));
				vecBuf[3] = transform.TransformPoint(new Vector3(0, -textAreaSize.y, 0));
				drawBoundingBox(vecBuf, Color.blue);
			}
			
		}
	}
}
