namespace Externs
{
	/// <summary>
	/// Resource crypt and FreeType glyph rendering of the native FreetypeBundle.
	/// </summary>
	public interface IFreeType
	{
		void LibCrypt_Encrypt(byte[] buffer);
		void LibCrypt_Decrypt(byte[] buffer);
		int LibFT_Init();
		int LibFT_LoadFontByName(string fontname);
		int LibFT_LoadFontFromMemory(byte[] buffer);
		int LibFT_SetPixelSizes(int width, int height);
		int LibFT_RenderGlyph(int charIndex, byte[] pixels, int picWidth, ref CharMetrics met);
	}
}
