using System.Linq;
using System.Reflection;
using EasyMotion2D;
using UnityEngine;
using Xunit;

/// <summary>
/// The stand-in font: at size 20 a glyph's advance is 12.
/// </summary>
public class DynamicFontTests
{
	/// <summary>
	/// xUnit builds a new class instance for each test, so every test starts with an empty glyph
	/// list and no rebuild callback.
	/// </summary>
	private readonly Font font = new Font();

	private DynamicFontTextRenderer NewText(string text)
	{
		DynamicFontTextRenderer renderer = new GameObject("text").AddComponent<DynamicFontTextRenderer>();
		renderer.font = font;
		renderer.fontSize = 20;
		renderer.text = text;
		return renderer;
	}

	private static float[] X(SpriteRenderer renderer)
	{
		return renderer.spriteTransforms.Select(t => t.position.x).ToArray();
	}

	private static float[] Y(SpriteRenderer renderer)
	{
		return renderer.spriteTransforms.Select(t => t.position.y).ToArray();
	}

	[Fact]
	public void TextIsLaidOutAsOneSpritePerGlyph()
	{
		DynamicFontTextRenderer renderer = NewText("");
		renderer.spacing = new Vector2(2, 4);
		renderer.text = "aab\rc";

		// With spacing 2 the pen steps 12 + 2 = 14, giving 0, 14 and 28; "\r" breaks the line and
		// keeps a sprite at 0, and as a control char it has zero advance, so "c" sits at 0 + 0 + 2
		// = 2.
		Assert.Equal(new float[] { 0, 14, 28, 0, 2 }, X(renderer));
		// The second line is one line step down: 20 plus a vertical spacing of 4 gives -24.
		Assert.Equal(new float[] { 0, 0, 0, -24, -24 }, Y(renderer));
		// Both "a"s share one Sprite, since a glyph's sprite belongs to the font, not to the text.
		Assert.Same(renderer.sprites[0], renderer.sprites[1]);
		// The sprite of "b" is the stub's box, size/2 = 10 wide.
		Assert.Equal(10, renderer.sprites[2].vertices[1].x);
	}

	[Fact]
	public void AGlyphHasItsSpriteFromItsFirstRequest()
	{
		Assert.NotNull(DynamicFontManager.instance.GetFont(font).GetChar('a', 20, FontStyle.Normal, 0).sprite);
	}

	[Fact]
	public void SizeAndSpacingChangesLayTheTextOutAgain()
	{
		DynamicFontTextRenderer renderer = NewText("ab");
		renderer.fontSize = 30;
		// At size 30 the advance is 30 * 3 / 5 = 18.
		Assert.Equal(new float[] { 0, 18 }, X(renderer));
		renderer.spacing = new Vector2(5, 0);
		// A horizontal spacing of 5 moves "b" to 18 + 5 = 23 with no other call.
		Assert.Equal(new float[] { 0, 23 }, X(renderer));
	}

	[Fact]
	public void TextAreaBreaksWrapsAndCutsAtItsHeight()
	{
		DynamicFontTextRenderer renderer = NewText("");
		renderer.textArea = true;
		renderer.textAreaSize = new Vector2(30, 30);
		renderer.text = "ab\ncdefgh";

		// Six sprites remain: "\n" starts line two at 0, and c, d and e step by 12 up to 24; f, g
		// and h would run past the 30 by 30 area, so they are cut.
		Assert.Equal(new float[] { 0, 12, 0, 0, 12, 24 }, X(renderer));
		Assert.Equal(new float[] { 0, 0, -20, -20, -20, -20 }, Y(renderer));
	}

	[Fact]
	public void CenterAndRightShiftALineByHalfOrAllOfItsFreeWidth()
	{
		DynamicFontTextRenderer renderer = NewText("");
		renderer.textArea = true;
		renderer.textAreaSize = new Vector2(100, 50);
		renderer.textAlignment = TextAlignment.Center;
		renderer.text = "ab\nc";
		// "ab" takes 2 * 12 = 24 of the 100 width, and half of the free 76 is 38; line two holds
		// "\n", which has zero width, and "c", so half of 100 - 12 = 88 is 44.
		Assert.Equal(new float[] { 38, 50, 44, 44 }, X(renderer));

		renderer.textAlignment = TextAlignment.Right;
		renderer.text = "ab";
		// Right alignment shifts by the whole free width, 100 - 24 = 76.
		Assert.Equal(new float[] { 76, 88 }, X(renderer));
	}

	[Fact]
	public void RenderersOnOneFontShareAWrapperAndATextureRebuildRelaysThemAll()
	{
		DynamicFontTextRenderer first = NewText("ab");
		SpriteTransform laid = first.spriteTransforms[0];
		NewText("AB");

		CharacterInfo a;
		font.GetCharacterInfo('a', out a, 20, FontStyle.Normal);
		// A single delegate on the font, after two renderers, shows that both go through one
		// shared wrapper.
		Assert.Single(font.textureRebuildCallback.GetInvocationList());
		// Adding "A" and "B" moved the slots, and the first renderer's uv now follows the glyph's
		// current slot, taking its top edge.
		Assert.Equal(a.uv.y + a.uv.height, first.sprites[0].uvs[0].y);
		// The rebuild laid the first text out again with new transforms, at the same positions.
		Assert.NotSame(laid, first.spriteTransforms[0]);
		Assert.Equal(new float[] { 0, 12 }, X(first));
	}

	[Fact]
	public void SelectedTextAreaDrawsItsBox()
	{
		DynamicFontTextRenderer renderer = NewText("ab");
		renderer.textArea = true;
		renderer.textAreaSize = new Vector2(100, 50);
		renderer.transform.position = new Vector3(10, 0, 0);
		MethodInfo selected = typeof(DynamicFontTextRenderer).GetMethod("OnDrawGizmosSelected", BindingFlags.Instance | BindingFlags.NonPublic);

		string log = Host.Log(() => selected.Invoke(renderer, null));

		// The box starts at the transform position (10, 0, 0), spans the 100 width and runs 50
		// down into negative y, drawn in blue.
		Assert.Equal("drawBoundingBox (10, 0, 0) (110, 0, 0) (110, -50, 0) (10, -50, 0) RGBA(0, 0, 1, 1)\n", log);
	}
}
