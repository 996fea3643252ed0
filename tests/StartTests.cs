/*
 * Checks the start-up of ClientLibInit and of the platform factory. Because the slots and the
 * static constructor run once per process, NewProcess loads ClientLib and Stubs into a fresh
 * collectible AssemblyLoadContext and reaches their types only by reflection. The tests check
 * which class fills each slot, that push is set only on Android, that a slot already set is kept,
 * and that a second InitPlatform keeps the first platform.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using Externs;
using Xunit;

public class StartTests
{
	/// <summary>
	/// The library and its hosts loaded afresh, as in a new process, so ClientLibInit's static
	/// constructor runs again when Unity adds it to the first scene.
	/// </summary>
	private sealed class NewProcess : AssemblyLoadContext
	{
		public NewProcess() : base(true)
		{
		}

		protected override Assembly Load(AssemblyName name)
		{
			// Only these two assemblies are loaded afresh; returning null lets every other
			// assembly, xUnit included, come from the default context.
			if (name.Name != "ClientLib" && name.Name != "Stubs")
			{
				return null;
			}
			return LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, name.Name + ".dll"));
		}

		public Type Type(string name)
		{
			// Types named "UnityEngine." come from Stubs and all others from ClientLib; passing
			// true makes GetType throw on an unknown name.
			string assembly = name.StartsWith("UnityEngine.") ? "Stubs" : "ClientLib";
			return LoadFromAssemblyName(new AssemblyName(assembly)).GetType(name, true);
		}

		public FieldInfo Slot(string name)
		{
			FieldInfo slot = Type("Externs.ExternAPIs").GetField(name);
			// ExternAPIs is searched first, then PlatformAPIs.
			return slot != null ? slot : Type("Externs.PlatformAPIs").GetField(name);
		}

		public void LoadScene()
		{
			object go = Activator.CreateInstance(Type("UnityEngine.GameObject"), "ClientLibInit");
			// Reflection is needed because this context's GameObject and ClientLibInit are types
			// distinct from those the test assembly was compiled against.
			go.GetType().GetMethod("AddComponent").MakeGenericMethod(Type("ClientLibInit")).Invoke(go, null);
		}
	}

	/// <summary>
	/// The slots ClientLibInit fills; LibPlatform and LibDataCenterReport are left out because
	/// InitPlatform fills them.
	/// </summary>
	private static readonly string[] slots = { "LibFreeType", "LibSpeex", "LibWebView", "LibActivityIndicator", "LibPlatformFactory", "LibPushNotifacation" };

	[Fact]
	public void StartRegistersEveryServiceAndPushOnlyOnAndroid()
	{
		NewProcess android = new NewProcess();
		android.LoadScene();
		NewProcess iphone = new NewProcess();
		// The platform is switched before LoadScene so that the start-up reads IPhonePlayer.
		iphone.Type("UnityEngine.Application").GetField("platform").SetValue(null, Enum.Parse(iphone.Type("UnityEngine.RuntimePlatform"), "IPhonePlayer"));
		iphone.LoadScene();

		Assert.Equal(new[] { "LibFreeType", "LibSpeex", "WebViewCreator", "LibActivityIndicator", "PlatformFactory", "Push_Android" },
			slots.Select(name => android.Slot(name).GetValue(null).GetType().Name));
		// On iPhone the push slot stays null while the other services are still set.
		Assert.Null(iphone.Slot("LibPushNotifacation").GetValue(null));
		Assert.NotNull(iphone.Slot("LibFreeType").GetValue(null));
	}

	[Fact]
	public void StartKeepsASlotAlreadySet()
	{
		NewProcess process = new NewProcess();
		object speex = Activator.CreateInstance(process.Type("LibSpeex"));
		// Set before the scene loads, so the start-up must find the slot filled and leave this
		// instance in place.
		process.Slot("LibSpeex").SetValue(null, speex);
		process.LoadScene();

		Assert.Same(speex, process.Slot("LibSpeex").GetValue(null));
	}

	[Fact]
	public void InitPlatformCreatesThePlatformOnceAndKeepsIt()
	{
		Host.Start();
		IPlatform platform = PlatformAPIs.LibPlatform;
		IDataCenterReport report = PlatformAPIs.LibDataCenterReport;

		string log = Host.Log(() => PlatformAPIs.LibPlatformFactory.InitPlatform("android"));

		Assert.IsType<Platform_Android>(platform);
		Assert.IsType<DataCenter_Android>(report);
		Assert.Same(platform, PlatformAPIs.LibPlatform);
		Assert.Same(report, PlatformAPIs.LibDataCenterReport);
		// The repeated call only logs this message and replaces neither slot.
		Assert.Contains("platform already inited", log);
	}
}
