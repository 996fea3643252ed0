using System.Runtime.InteropServices;

namespace Externs
{
	/// <summary>
	/// Glyph metrics in pixels, filled by the native LibFT_RenderGlyph.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct CharMetrics
	{
		public int width;
		public int height;
		public int bearingX;
		public int bearingY;
		public int advance;
	}
}
