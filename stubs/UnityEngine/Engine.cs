// Stand-in for Unity's engine services (log, clock, platform, the device's activity indicator and the
// bridge to Java classes): not Unity. Debug.Log writes to standard output, which is how a run sees
// what reached a host.
using System;
using System.Diagnostics;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Time
	{
		private static readonly Stopwatch clock = Stopwatch.StartNew();

		public static float realtimeSinceStartup
		{
			get { return (float)clock.Elapsed.TotalSeconds; }
		}
	}

	public enum RuntimePlatform
	{
		OSXEditor,
		OSXPlayer,
		IPhonePlayer,
		Android
	}

	public static class Application
	{
		/// <summary>
		/// This library is the Android build.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.Android;
	}

	public enum AndroidActivityIndicatorStyle
	{
		Small
	}

	/// <summary>
	/// The device's activity indicator: style, start and stop are logged.
	/// </summary>
	public static class Handheld
	{
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style)
		{
			Debug.Log("Handheld.SetActivityIndicatorStyle(" + style + ")");
		}

		public static void StartActivityIndicator()
		{
			Debug.Log("Handheld.StartActivityIndicator()");
		}

		public static void StopActivityIndicator()
		{
			Debug.Log("Handheld.StopActivityIndicator()");
		}
	}

	/// <summary>
	/// The game's Java SDK classes are not here: each static call is logged with its class, method and
	/// arguments, and a typed call answers the type's default, so nobody is signed in and nothing is paid.
	/// </summary>
	public class AndroidJavaClass : IDisposable
	{
		private readonly string className;

		public AndroidJavaClass(string className)
		{
			this.className = className;
		}

		public void CallStatic(string methodName, params object[] args)
		{
			Debug.Log(className + "." + methodName + "(" + string.Join(", ", args) + ")");
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			CallStatic(methodName, args);
			return default(T);
		}

		public void Dispose()
		{
		}
	}
}
