namespace Externs
{
	/// <summary>
	/// Service slots the game calls; ClientLibInit fills the empty ones.
	/// </summary>
	public static class ExternAPIs
	{
		public static IFreeType LibFreeType;
		public static ISpeex LibSpeex;
		public static IWebViewCreator LibWebView;
		public static IActivityIndicator LibActivityIndicator;
	}
}
