/*
 * Internal static helpers that pass WAV-to-Speex and Speex-to-WAV file conversions to the native
 * SpeexBundle calls; paths, quality and the bitrate flag go through as given, and the native int
 * result is returned.
 */
using UnityEngine;

class SpeexUtil
{
    internal static int Speex_WavToSpx(string wavFilename, string spxFilename, int nQuality, 
                                            int bViarableBitrate)
    {
        return BundleSpeexUtil.Speex_WavToSpx(wavFilename, spxFilename, nQuality, bViarableBitrate);
    }

    internal static int Speex_SpxToWav(string spxFilename, string wavFilename)
    {
        return BundleSpeexUtil.Speex_SpxToWav(spxFilename, wavFilename);
    }
}
