/*
 * Declares P/Invoke entry points into the native SpeexBundle library that convert between WAV and
 * Speex files by path, each returning an int.
 */
using System.Runtime.InteropServices;

internal class BundleSpeexUtil
{
    [DllImport("SpeexBundle", EntryPoint = "Speex_WavToSpx")]
    internal static extern int Speex_WavToSpx(string wavFilename, string spxFilename, int nQuality, int bViarableBitrate);

    [DllImport("SpeexBundle", EntryPoint = "Speex_SpxToWav")]
    internal static extern int Speex_SpxToWav(string spxFilename, string wavFilename);
}
