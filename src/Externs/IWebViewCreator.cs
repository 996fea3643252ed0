namespace Externs
{
	/// <summary>
	/// Keeps at most one open web view.
	/// </summary>
	public interface IWebViewCreator
	{
		IWebView OpenWebView(MsgCallback cbFromJs, MsgCallback cbOpenUrl);
		IWebView GetWebView();
		void CloseWebView();
	}
}
