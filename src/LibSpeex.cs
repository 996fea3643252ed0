/*
 * Implements ISpeex by passing both conversions, Speex to WAV and WAV to Speex, to the static
 * SpeexUtil helpers and returning their int result unchanged.
 */
using Externs;
using CoreLib;
using UnityEngine;


public sealed class LibSpeex:ISpeex
{
	#region ISpeex implementation
	
	int ISpeex.Speex_SpxToWav (string spxFilename, string wavFilename)
	{
		return SpeexUtil.Speex_SpxToWav(spxFilename, wavFilename);
	}
	
	int ISpeex.Speex_WavToSpx (string wavFilename, string spxFilename, int nQuality, int bViarableBitrate)
	{
		return SpeexUtil.Speex_WavToSpx(wavFilename, spxFilename, nQuality, bViarableBitrate);
	}
	
	#endregion
}
