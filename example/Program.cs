using System;
using Externs;
using UnityEngine;

/// <summary>
/// The start: Unity's part when the first scene loads, the game's first call, then the class in each
/// service slot.
/// </summary>
public static class Program
{
	public static void Main()
	{
		new GameObject("ClientLibInit").AddComponent<ClientLibInit>();
		PlatformAPIs.LibPlatformFactory.InitPlatform("android");

		Print("ExternAPIs.LibFreeType", ExternAPIs.LibFreeType);
		Print("ExternAPIs.LibSpeex", ExternAPIs.LibSpeex);
		Print("ExternAPIs.LibWebView", ExternAPIs.LibWebView);
		Print("ExternAPIs.LibActivityIndicator", ExternAPIs.LibActivityIndicator);
		Print("PlatformAPIs.LibPlatformFactory", PlatformAPIs.LibPlatformFactory);
		Print("PlatformAPIs.LibPushNotifacation", PlatformAPIs.LibPushNotifacation);
		Print("PlatformAPIs.LibPlatform", PlatformAPIs.LibPlatform);
		Print("PlatformAPIs.LibDataCenterReport", PlatformAPIs.LibDataCenterReport);
	}

	private static void Print(string slot, object service)
	{
		Console.WriteLine(slot + ": " + (service == null ? "null" : service.GetType().Name));
	}
}
