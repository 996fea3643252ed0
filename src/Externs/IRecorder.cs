/*
 * Contract for recording the microphone to a named file, with int results.
 */
namespace Externs
{
	public interface IRecorder
	{
		int Mic_Init();
		int Mic_IsRecording();
		int Mic_StartRecording(string filename);
		int Mic_StopRecording(int save);
	}
}
