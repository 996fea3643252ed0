namespace Externs
{
	/// <summary>
	/// Fills the platform slots of PlatformAPIs.
	/// </summary>
	public interface IPlatformFactory
	{
		void InitPlatform(string platform);
	}
}
