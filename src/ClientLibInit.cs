/*
 * The static constructor runs once, before the ClientLibInit type is first used. It fills each
 * empty ExternAPIs and PlatformAPIs slot with this project's implementation and leaves any slot
 * that is already set as it is.
 */
using CoreLib;
using UnityEngine;
using Externs;

public class ClientLibInit:MonoBehaviour {
	static ClientLibInit() {


		if(ExternAPIs.LibFreeType == null) { ExternAPIs.LibFreeType = new LibFreeType(); }
		if(ExternAPIs.LibSpeex == null) { ExternAPIs.LibSpeex = new LibSpeex(); }
		if(ExternAPIs.LibWebView == null) { ExternAPIs.LibWebView = new WebViewCreator(); }
		if(ExternAPIs.LibActivityIndicator == null) { ExternAPIs.LibActivityIndicator = new LibActivityIndicator(); }

		if(PlatformAPIs.LibPlatformFactory == null) { PlatformAPIs.LibPlatformFactory = new PlatformFactory(); }
		// The push-notification slot is filled only when running on Android; on other platforms it
		// keeps whatever value it had.
		if(PlatformAPIs.LibPushNotifacation == null && UnityEngine.Application.platform == RuntimePlatform.Android) { PlatformAPIs.LibPushNotifacation = new Push_Android(); }
	}
}
