// Stand-in for the web-view plug-in's WebViewObject: not the plug-in, no page is shown. Each call is
// logged; CallFromJS and CallOpenUrl stand for the page sending a message or opening a link.
using System;
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
	private Action<string> callback;
	private Action<string> openUrlCallback;

	public void Init(Action<string> cb, Action<string> cbOpenUrl)
	{
		callback = cb;
		openUrlCallback = cbOpenUrl;
		Debug.Log("WebViewObject.Init");
	}

	public void LoadURL(string url)
	{
		Debug.Log("WebViewObject.LoadURL(" + url + ")");
	}

	public void EvaluateJS(string js)
	{
		Debug.Log("WebViewObject.EvaluateJS(" + js + ")");
	}

	public void SetMargins(int left, int top, int right, int bottom)
	{
		Debug.Log(string.Format("WebViewObject.SetMargins({0}, {1}, {2}, {3})", left, top, right, bottom));
	}

	public void SetVisibility(bool visible)
	{
		Debug.Log("WebViewObject.SetVisibility(" + visible + ")");
	}

	public void CallFromJS(string message)
	{
		callback(message);
	}

	public void CallOpenUrl(string url)
	{
		openUrlCallback(url);
	}
}
