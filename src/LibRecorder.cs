/*
 * Implements IRecorder with four methods that each return 0 and do nothing else, whatever
 * arguments they get.
 */
using Externs;
using UnityEngine;

public sealed class LibRecorder:IRecorder
{
	#region IRecorder implementation
	
	int IRecorder.Mic_Init ()
	{
		return 0;
	}
	
	int IRecorder.Mic_IsRecording ()
	{
		return 0;
	}
	
	int IRecorder.Mic_StartRecording (string filename)
	{
		return 0;
	}

	int IRecorder.Mic_StopRecording (int save)
	{
		return 0;
	}
	#endregion
}
