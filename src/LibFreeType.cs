/*
 * Implements IFreeType by forwarding each call to the native entry points in BundleFreeTypeApi.
 * The two crypt methods transform a managed buffer in place: they copy it into unmanaged memory,
 * run the native call there and copy the result back. The font methods pass their arguments
 * straight through and return the native int result.
 */
using System;
using System.Runtime.InteropServices;
using Externs;
using CoreLib;
using UnityEngine;


public sealed class LibFreeType:IFreeType
{
	#region IFreeType implementation
	
	void IFreeType.LibCrypt_Encrypt (byte[] buffer)
	{
		// A null or empty buffer returns before any unmanaged memory is allocated.
		if(buffer == null || buffer.Length == 0)
			return;

		int length = buffer.Length;
		// The block is freed in finally, so it is released even when a copy or the native call
		// throws.
		IntPtr pntr = Marshal.AllocHGlobal (length);
		try{
			Marshal.Copy (buffer, 0, pntr, buffer.Length);
			BundleFreeTypeApi.LibCrypt_Encrypt (pntr, length);
			Marshal.Copy (pntr, buffer, 0, length);
		} finally {
			Marshal.FreeHGlobal (pntr);
		}
	}
	
	void IFreeType.LibCrypt_Decrypt (byte[] buffer)
	{
		if(buffer == null || buffer.Length == 0)
			return;
		
		int length = buffer.Length;
		IntPtr pntr = Marshal.AllocHGlobal (length);
		try{
			Marshal.Copy (buffer, 0, pntr, buffer.Length);
			BundleFreeTypeApi.LibCrypt_Decrypt (pntr, length);
			Marshal.Copy (pntr, buffer, 0, length);
		} finally {
			Marshal.FreeHGlobal (pntr);
		}
	}

	int IFreeType.LibFT_LoadFontByName (string fontname)
	{
		return BundleFreeTypeApi.LibFT_LoadFontByName(fontname);
	}
	
	int IFreeType.LibFT_LoadFontFromMemory (byte[] buffer)
	{
		return BundleFreeTypeApi.LibFT_LoadFontFromMemory(buffer, buffer.Length);
	}

	int IFreeType.LibFT_Init ()
	{
		return BundleFreeTypeApi.LibFT_Init();
	}
	
	int IFreeType.LibFT_RenderGlyph (int charIndex, byte[] pixels, int picWidth, ref CharMetrics met)
	{
		return BundleFreeTypeApi.LibFT_RenderGlyph(charIndex, pixels, picWidth, ref met);
	}
	
	int IFreeType.LibFT_SetPixelSizes (int width, int height)
	{
		return BundleFreeTypeApi.LibFT_SetPixelSizes(width, height);
	}
	
	#endregion
}
