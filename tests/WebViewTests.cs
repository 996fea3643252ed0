/*
 * Tests the web-view wrapper from end to end. Each test calls Open, which runs Host.Start and then
 * OpenWebView with callbacks that append to the two lists. It then drives the returned view and
 * checks the call log returned by Host.Log and the WebViewObject instances still in the scene.
 */
using System.Collections.Generic;
using System.Linq;
using Externs;
using UnityEngine;
using Xunit;

public class WebViewTests
{
	private readonly List<string> messages = new List<string>();
	private readonly List<string> links = new List<string>();

	private IWebView Open()
	{
		Host.Start();
		// The callbacks let tests assert exactly which messages and links the page forwarded.
		return ExternAPIs.LibWebView.OpenWebView(msg => messages.Add(msg), url => links.Add(url));
	}

	/// <summary>
	/// The plug-in's object behind the view opened last.
	/// </summary>
	private static WebViewObject Page()
	{
		// LastOrDefault returns null when no object exists, which the final test relies on.
		return (WebViewObject)Object.FindObjectsOfType(typeof(WebViewObject)).LastOrDefault();
	}

	[Fact]
	public void ViewLoadsAPageAndPassesItsMessagesAndLinks()
	{
		IWebView view = null;
		string log = Host.Log(() =>
		{
			view = Open();
			view.WebView_LoadUrl("http://localhost/notice");
			view.WebView_EvaluateJS("showNotice()");
			view.WebView_SetMargins(0, 40, 0, 0);
			view.WebView_SetVisible(false);
		});
		Page().CallFromJS("buy:gems");
		Page().CallOpenUrl("http://localhost/help");

		Assert.Same(view, ExternAPIs.LibWebView.GetWebView());
		int load = log.IndexOf("WebViewObject.LoadURL(http://localhost/notice)");
		// The close-view hook must be logged after LoadURL and before EvaluateJS. On the default
		// platform the Unity shim must not appear at all.
		Assert.InRange(log.IndexOf("__closeview__"), load + 1, log.IndexOf("WebViewObject.EvaluateJS(showNotice())"));
		Assert.DoesNotContain("window.Unity", log);
		Assert.Contains("WebViewObject.SetMargins(0, 40, 0, 0)", log);
		Assert.Contains("WebViewObject.SetVisibility(False)", log);
		Assert.Equal(new[] { "buy:gems" }, messages);
		Assert.Equal(new[] { "http://localhost/help" }, links);
	}

	[Fact]
	public void AppleGetsTheUnityCallShimBeforeTheCloseButton()
	{
		// Application.platform is static state, so the finally block restores Android for later
		// tests.
		Application.platform = RuntimePlatform.IPhonePlayer;
		try
		{
			string log = Host.Log(() => Open().WebView_LoadUrl("http://localhost/notice"));

			Assert.InRange(log.IndexOf("window.Unity"), log.IndexOf("LoadURL"), log.IndexOf("__closeview__"));
		}
		finally
		{
			Application.platform = RuntimePlatform.Android;
		}
	}

	[Fact]
	public void CloseViewMessageClosesTheViewInsteadOfReachingTheGame()
	{
		IWebView view = Open();
		WebViewObject page = Page();

		page.CallFromJS("__closeview__");
		string log = Host.Log(() => view.WebView_LoadUrl("http://localhost/notice"));

		Assert.Empty(messages);
		Assert.DoesNotContain(page, Object.FindObjectsOfType(typeof(WebViewObject)));
		// The empty log shows that calls on the closed view reach no plug-in object.
		Assert.Equal("", log);
	}

	[Fact]
	public void OpeningAgainClosesThePreviousViewAndCloseWebViewForgetsIt()
	{
		IWebView first = Open();
		WebViewObject firstPage = Page();
		IWebView second = Open();

		// The replaced handle does not throw, but it no longer logs anything.
		string log = Host.Log(() => first.WebView_EvaluateJS("stale()"));
		Assert.Equal("", log);
		Assert.DoesNotContain(firstPage, Object.FindObjectsOfType(typeof(WebViewObject)));
		Assert.Same(second, ExternAPIs.LibWebView.GetWebView());

		ExternAPIs.LibWebView.CloseWebView();
		Assert.Null(ExternAPIs.LibWebView.GetWebView());
		Assert.Null(Page());
	}
}
