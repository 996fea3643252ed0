/*
 * Keeps at most one web view at a time. Opening a new view first closes the current one, closing
 * drops the reference, and GetWebView reports a view that has been closed as null.
 */
using UnityEngine;

public class WebViewCreator : Externs.IWebViewCreator
{
    private WebViewImpl impl;

    void Externs.IWebViewCreator.CloseWebView()
    {
        if(impl != null)
        {
            impl.Close();
            impl = null;
        }
    }

    Externs.IWebView Externs.IWebViewCreator.GetWebView()
    {
        // A view closed from its page's back-to-game button counts as closed too.
        return impl != null && !impl.IsClosed ? impl : null;
    }

    Externs.IWebView Externs.IWebViewCreator.OpenWebView(Externs.MsgCallback cbFromJs, Externs.MsgCallback cbOpenUrl)
    {
        if(impl != null)
        {
            impl.Close();
        }
        impl = new WebViewImpl();
        impl.Init(cbFromJs, cbOpenUrl);
        return impl;
    }
}
