namespace Externs
{
	/// <summary>
	/// Converts voice files between WAV and Speex; 0 is success.
	/// </summary>
	public interface ISpeex
	{
		int Speex_WavToSpx(string wavFilename, string spxFilename, int nQuality, int bViarableBitrate);
		int Speex_SpxToWav(string spxFilename, string wavFilename);
	}
}
