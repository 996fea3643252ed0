using System;
using System.IO;
using Externs;
using UnityEngine;
using Xunit;

// The slots, the platform and standard output are one per process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Does what Unity and the game do before a service is called, and reads what reached the hosts.
/// </summary>
static class Host
{
	public static void Start()
	{
		new GameObject("ClientLibInit").AddComponent<ClientLibInit>();
		PlatformAPIs.LibPlatformFactory.InitPlatform("android");
	}

	/// <summary>
	/// What Debug.Log wrote while the action ran.
	/// </summary>
	public static string Log(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return log.ToString();
	}
}
