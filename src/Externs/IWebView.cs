/*
 * Controls an opened web view: it loads a URL, runs JavaScript, and sets margins and visibility.
 */
namespace Externs
{
	public interface IWebView
	{
		void WebView_LoadUrl(string url);
		void WebView_EvaluateJS(string javascript);
		void WebView_SetMargins(int left, int top, int right, int bottom);
		void WebView_SetVisible(bool visible);
	}
}
