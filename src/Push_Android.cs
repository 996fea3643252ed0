/*
 * Forwards push-notification calls to static methods of a separate Java push class through Unity's
 * Android bridge, opening a new class handle for each call. RegisterNotifacations passes the
 * caller's JSON string through unchanged, and no state is kept here.
 */
using Externs;
using UnityEngine;

public class Push_Android : IPushNotifacation
{
    #region Access
    private const string SDK_JAVA_CLASS = "com.plugin.push.PushSdk";
    private static void callSdkApi(string apiName, params object[] args)
    {
        using (AndroidJavaClass obj = new AndroidJavaClass(SDK_JAVA_CLASS))
        {
            obj.CallStatic(apiName, args);
        }
    }

    private static T callSdkApi<T>(string apiName, params object[] args)
    {
        using (AndroidJavaClass obj = new AndroidJavaClass(SDK_JAVA_CLASS))
        {
            return obj.CallStatic<T>(apiName, args);
        }
    }
    #endregion

    void IPushNotifacation.ClearNotifacations()
    {
        callSdkApi("ClearNotifacations");
    }

    void IPushNotifacation.RegisterNotifacations(string json)
    {
        callSdkApi("RegisterNotifacations", json);
    }
}
