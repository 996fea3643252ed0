/*
 * Declares P/Invoke entry points into the native FreetypeBundle library. Two calls transform a
 * buffer in place, given an unmanaged pointer and a length. The font calls initialise the library,
 * load a font by name or from a byte array, and set pixel sizes. The last one renders a glyph into
 * a caller's pixel array and writes its metrics back through the CharMetrics reference.
 */
using System;
using System.Runtime.InteropServices;
using Externs;

internal class BundleFreeTypeApi
{
    [DllImport("FreetypeBundle", EntryPoint = "LibCrypt_Encrypt")]
    public static extern int LibCrypt_Encrypt(IntPtr buff_ptr, int length);

    [DllImport("FreetypeBundle", EntryPoint = "LibCrypt_Decrypt")]
    public static extern int LibCrypt_Decrypt(IntPtr buff_ptr, int length);

    [DllImport("FreetypeBundle", EntryPoint = "LibFT_Init")]
    public static extern int LibFT_Init();

    [DllImport("FreetypeBundle", EntryPoint = "LibFT_LoadFontByName")]
    public static extern int LibFT_LoadFontByName(string fontname);

    [DllImport("FreetypeBundle", EntryPoint = "LibFT_LoadFontFromMemory")]
    public static extern int LibFT_LoadFontFromMemory(byte[] filebase, int filesize);

    [DllImport("FreetypeBundle", EntryPoint = "LibFT_SetPixelSizes")]
    public static extern int LibFT_SetPixelSizes(int width, int height);

    [DllImport("FreetypeBundle", EntryPoint = "LibFT_RenderGlyph")]
    public static extern int LibFT_RenderGlyph(int charIndex, byte[] pixels, int picWidth, ref CharMetrics met);
}
