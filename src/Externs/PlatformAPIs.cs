namespace Externs
{
	/// <summary>
	/// Platform service slots; LibPlatform and LibDataCenterReport are filled by the factory's InitPlatform.
	/// </summary>
	public static class PlatformAPIs
	{
		public static IPlatformFactory LibPlatformFactory;
		public static IPushNotifacation LibPushNotifacation;
		public static IPlatform LibPlatform;
		public static IDataCenterReport LibDataCenterReport;
	}
}
