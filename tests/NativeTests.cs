/*
 * Calls the native FreetypeBundle and Speex code through the service slots after Host.Start: a
 * crypt round trip, FreeType rendering from a font path and from its bytes, and WAV to Speex and
 * back. The glyph test needs the DejaVu Sans file at the fixed system path. A status of 0 means
 * success throughout.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Externs;
using Xunit;

public class NativeTests
{
	private const string DejaVuSans = "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf";

	[Fact]
	public void CryptChangesTheBytesAndDecryptGivesThemBack()
	{
		Host.Start();
		byte[] plain = Encoding.UTF8.GetBytes("resource bytes of the game");
		byte[] data = (byte[])plain.Clone();

		ExternAPIs.LibFreeType.LibCrypt_Encrypt(data);
		// Encryption works in place on the array; the clone keeps the plain bytes to compare
		// against.
		Assert.NotEqual(plain, data);
		ExternAPIs.LibFreeType.LibCrypt_Decrypt(data);
		Assert.Equal(plain, data);

		// Null and empty are ignored rather than reaching the native call.
		ExternAPIs.LibFreeType.LibCrypt_Encrypt(null);
		ExternAPIs.LibFreeType.LibCrypt_Decrypt(new byte[0]);
	}

	[Fact]
	public void GlyphRendersFromAFontPathOrItsBytes()
	{
		Host.Start();
		IFreeType ft = ExternAPIs.LibFreeType;
		Assert.Equal(0, ft.LibFT_Init());

		Assert.Equal(0, ft.LibFT_LoadFontByName(DejaVuSans));
		AssertRendersA(ft);
		Assert.Equal(0, ft.LibFT_LoadFontFromMemory(File.ReadAllBytes(DejaVuSans)));
		AssertRendersA(ft);
		// A missing font file gives a non-zero status instead of throwing.
		Assert.NotEqual(0, ft.LibFT_LoadFontByName("/no/such/font.ttf"));
	}

	private static void AssertRendersA(IFreeType ft)
	{
		// A 64 by 64 byte buffer, one byte per pixel; picWidth 64 is its row length.
		byte[] pixels = new byte[64 * 64];
		CharMetrics met = new CharMetrics();
		Assert.Equal(0, ft.LibFT_SetPixelSizes(0, 32));
		// The character 'A' is passed as its code, 65.
		Assert.Equal(0, ft.LibFT_RenderGlyph('A', pixels, 64, ref met));
		Assert.Contains(pixels, p => p > 0);
		Assert.InRange(met.width, 1, 64);
		Assert.InRange(met.height, 1, 64);
		Assert.True(met.advance > 0);
	}

	[Fact]
	public void VoiceGoesFromWavToSpeexAndBack()
	{
		Host.Start();
		string dir = Directory.CreateTempSubdirectory().FullName;
		string wav = Path.Combine(dir, "voice.wav"), spx = Path.Combine(dir, "voice.spx"), back = Path.Combine(dir, "back.wav");
		// 8000 samples at 8 kHz make one second of sound.
		File.WriteAllBytes(wav, ToneWav(8000));

		Assert.Equal(0, ExternAPIs.LibSpeex.Speex_WavToSpx(wav, spx, 8, 1));
		byte[] speex = File.ReadAllBytes(spx);
		// The Speex output is wrapped in an Ogg container, whose pages start with "OggS".
		Assert.Equal("OggS", Encoding.ASCII.GetString(speex, 0, 4));
		Assert.True(speex.Length < new FileInfo(wav).Length);

		Assert.Equal(0, ExternAPIs.LibSpeex.Speex_SpxToWav(spx, back));
		byte[] decoded = File.ReadAllBytes(back);
		Assert.Equal("RIFF", Encoding.ASCII.GetString(decoded, 0, 4));
		// After the 44-byte header there are 2 bytes per sample; the decoded count may differ from
		// 8000 by codec framing, so the check allows 7600 to 8400.
		Assert.InRange((decoded.Length - 44) / 2, 7600, 8400);

		// A missing input WAV gives a non-zero status.
		Assert.NotEqual(0, ExternAPIs.LibSpeex.Speex_WavToSpx(Path.Combine(dir, "none.wav"), spx, 8, 0));
		Directory.Delete(dir, true);
	}

	/// <summary>
	/// One second of a 440 Hz tone, 8 kHz mono 16-bit.
	/// </summary>
	private static byte[] ToneWav(int samples)
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter w = new BinaryWriter(stream);
		w.Write(Encoding.ASCII.GetBytes("RIFF"));
		// The RIFF size counts everything after its own 8 bytes: 36 header bytes plus 2 bytes per
		// sample.
		w.Write(36 + samples * 2);
		w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
		w.Write(16);
		w.Write((short)1);
		w.Write((short)1);
		// The sample rate is 8000, and the byte rate is 16000 = 8000 samples times 2 bytes.
		w.Write(8000);
		w.Write(16000);
		w.Write((short)2);
		w.Write((short)16);
		w.Write(Encoding.ASCII.GetBytes("data"));
		w.Write(samples * 2);
		for (int i = 0; i < samples; i++)
		{
			// An amplitude of 8000 stays well inside the 16-bit range of plus or minus 32767.
			w.Write((short)(8000 * Math.Sin(2 * Math.PI * 440 * i / 8000)));
		}
		return stream.ToArray();
	}
}
