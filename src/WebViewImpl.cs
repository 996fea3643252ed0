/*
 * Wraps a single WebViewObject component on its own GameObject and exposes it through IWebView.
 * Init must run first, because until then, and after Close, every IWebView call is skipped while
 * webViewObject is null. Page messages arrive through the first Init callback: __closeview__
 * closes the view, and any other message goes to the caller's callback. Loading a URL also injects
 * the bridge and button scripts.
 */
using System;
using UnityEngine;
using Externs;

public class WebViewImpl: IWebView
{
    void IWebView.WebView_EvaluateJS(string javascript)
    {
        if(webViewObject != null)
        {
            webViewObject.EvaluateJS(javascript);
        }
    }

    private WebViewObject webViewObject;

    void IWebView.WebView_LoadUrl(string url)
    {
        if (webViewObject != null)
        {
            webViewObject.LoadURL(url);
            // Runs after every LoadURL, so the scripts are injected once per URL load.
            initUnityCall();
        }
    }

    //target system-dependented, left, top, right, bottom
    void IWebView.WebView_SetMargins(int left, int top, int right, int bottom)
    {
        if (webViewObject != null)
        {
            webViewObject.SetMargins(left, top, right, bottom);
        }
    }

    void IWebView.WebView_SetVisible(bool visible)
    {
        if (webViewObject != null)
        {
            webViewObject.SetVisibility(visible);
        }
    }

    public void Init(MsgCallback cbFromJS,MsgCallback cbOpenUrl)
    {
        // Removes any leftover root object with the same name immediately rather than at frame
        // end, so the old view is gone before the new one is created.
        GameObject f = GameObject.Find("/WebViewObject");
        if (f != null) GameObject.DestroyImmediate(f);
    
        webViewObject = (new GameObject ("WebViewObject")).AddComponent<WebViewObject> ();
        webViewObject.Init (
            (string msg) => {
                Debug.Log (string.Format ("Receive Msg From web = {0}", msg));
                // This control message never reaches cbFromJS; it closes the view, after which
                // IsClosed is true and the creator's GetWebView returns null.
                if (msg == "__closeview__")
                {
                    Close();
                }
                else
                {
                    if(cbFromJS != null)
                    {
                        cbFromJS(msg);
                    }
                }
            },(string url)=>{
                if (cbOpenUrl != null)
                    cbOpenUrl(url);
            });
		
            // Starts with a margin of 1 on every side and visible at once; callers can change both
            // later through WebView_SetMargins and WebView_SetVisible.
            webViewObject.SetMargins (1, 1, 1, 1);
            webViewObject.SetVisibility (true);
    }

    private void initUnityCall()
    {
        // Only on macOS and iOS does this code define window.Unity.call, which signals by
        // inserting and removing an iframe whose src is a unity: URL; other platforms get no
        // definition here.
        switch (Application.platform)
        {
        case RuntimePlatform.OSXEditor:
        case RuntimePlatform.OSXPlayer:
        case RuntimePlatform.IPhonePlayer:
        webViewObject.EvaluateJS (
        "window.addEventListener('load', function() {" +
        "	window.Unity = {" +
        "		call:function(msg) {" +
        "			var iframe = document.createElement('IFRAME');" +
        "			iframe.setAttribute('src', 'unity:' + msg);" +
        "			document.documentElement.appendChild(iframe);" +
        "			iframe.parentNode.removeChild(iframe);" +
        "			iframe = null;" +
        "		}" +
        "	}}, false);");
            break;
        }

        // Adds a fixed button at the top right whose click calls Unity.call('__closeview__'),
        // which the Init callback turns into Close.
        webViewObject.EvaluateJS (@"
			window.addEventListener('load', function () {
				var ____el_p = document.createElement(""p"");
                ____el_p.innerHTML = '<div onclick=""Unity.call(\'__closeview__\')"" style=""width:100px; line-height:50px; background: #FC6; border:1px solid #F90; position:fixed; right:10px; top:10px;"">回到游戏</div>';
				document.body.appendChild(____el_p);
			}, false);");
    }

    internal bool IsClosed
    {
        get { return webViewObject == null; }
    }

    internal void Close()
    {
        if (webViewObject != null)
        {
            // Destroy removes the GameObject at the end of the frame, but the field is cleared
            // now, so IsClosed turns true at once and later calls do nothing.
            UnityEngine.Object.Destroy(webViewObject.gameObject);
            webViewObject = null;
        }
    }
}
