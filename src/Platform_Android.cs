/*
 * Implements the platform interface by forwarding each call to a static Java method of the same
 * name through Unity's Android bridge. Simple calls pass their arguments directly or return the
 * Java result converted to the requested type. Calls with several fields pack them into a
 * dictionary and send it as one JSON string built with Json.Serialize. Each call opens and
 * disposes its own Java class handle, so this class holds no state between calls.
 */
using UnityEngine;
using System.Collections.Generic;
using CoreLib;


public class Platform_Android : Externs.IPlatform
{
    /// <summary>
    /// Every call in this class targets a static method on this Java class, and the Java method
    /// name is exactly the apiName string passed below.
    /// </summary>
    private const string SDK_JAVA_CLASS = "com.plugin.GameSdk";
    /// <summary>
    /// Opens a fresh handle to the Java class for each call and disposes it when the using block
    /// ends, so nothing is cached; the Java method must be static and accept the boxed args in this
    /// order.
    /// </summary>
    private static void callSdkApi(string apiName, params object[] args)
    {
        using (AndroidJavaClass obj = new AndroidJavaClass(SDK_JAVA_CLASS))
        {
            obj.CallStatic(apiName, args);
        }
    }

    /// <summary>
    /// Same as above but converts the Java return value to T, so T must match the Java return type,
    /// for example int for ChannelId and bool for the Has queries.
    /// </summary>
    private static T callSdkApi<T>(string apiName, params object[] args)
    {
        using (AndroidJavaClass obj = new AndroidJavaClass(SDK_JAVA_CLASS))
        {
            return obj.CallStatic<T>(apiName, args);
        }
    }

    int Externs.IPlatform.ChannelId
    {
        get
        {
            return callSdkApi<int>("ChannelId");
        }
    }

    string Externs.IPlatform.AppId
    {
        get
        {
            return callSdkApi<string>("AppId");
        }
    }

    bool Externs.IPlatform.HasLoginAPI
    {
        get
        {
            return callSdkApi<bool>("HasLoginAPI");
        }
    }

    void Externs.IPlatform.Init(string args)
    {
        
        // The args string is handed to Java unchanged, unlike the role and order calls below,
        // which build their JSON here.
        callSdkApi("Init",args);
        
    }


    void Externs.IPlatform.OnDestroy()
    {
        callSdkApi("OnDestroy");
    }


    bool Externs.IPlatform.IsLogined()
    {
        return callSdkApi<bool>("IsLogined");
    }

    void Externs.IPlatform.DoLogin()
    {
        callSdkApi("DoLogin");
    }

    void Externs.IPlatform.SwitchAccount()
    {
        callSdkApi("SwitchAccount");
    }

    void Externs.IPlatform.DoLogout()
    {
        callSdkApi("DoLogout");
    }

    void Externs.IPlatform.ClearLogin()
    {
        callSdkApi("ClearLogin");
    }


    void Externs.IPlatform.UpdateScreenOrientation(int orientation)
    {
        callSdkApi("UpdateScreenOrientation",orientation);
    }

    string Externs.IPlatform.GetUserId()
    {
        return callSdkApi<string>("GetUserId");
    }

    void Externs.IPlatform.SetAuthToken(string token)
    {
        callSdkApi("SetAuthToken", token);
    }

    string Externs.IPlatform.GetAuthToken()
    {
        return callSdkApi<string>("GetAuthToken");
    }

    string Externs.IPlatform.GetNickName()
    {
        return callSdkApi<string>("GetNickName");
    }

    void Externs.IPlatform.SetToolBallVisible(int visible)
    {
        Dictionary<string, object> dict = new Dictionary<string, object>();
        // visible stays an int rather than a bool, so the JSON value sent is numeric.
        dict.Add("visible", visible);
        callSdkApi("SetToolBallVisible", Json.Serialize(dict));
    }

    void Externs.IPlatform.InitProductRegisterIds(string[] productRegisterIds)
    {

    }

    void Externs.IPlatform.OrderRoleInfo(string role_id, string role_level, string balance,string vip_level, string role_name, string gang_name)
    {
        // All six values are strings and go out as one JSON object whose keys are the literal
        // names below, so renaming a parameter does not change what is sent.
        Dictionary<string, object> dict = new Dictionary<string, object>();
        dict.Add("role_id", role_id);
        dict.Add("role_level", role_level);
        dict.Add("balance", balance);
        dict.Add("vip_level", vip_level);
        dict.Add("role_name", role_name);
        dict.Add("gang_name", gang_name);
        callSdkApi("OrderRoleInfo", Json.Serialize(dict));
    }

    void Externs.IPlatform.GenerateOrder(string appid, string appname,string serverid,string servername,
        string product_registerid, string productname, 
        string productnumber, string productprice,string userId,string callbackurl)
    {
        // Packs the ten order fields into a single JSON object; the Java side receives one string
        // argument, not ten.
        Dictionary<string, object> dict = new Dictionary<string, object>();
        dict.Add("appid", appid);
        dict.Add("appname", appname);
        dict.Add("serverid", serverid);
        dict.Add("servername", servername);
        dict.Add("product_registerid", product_registerid);
        dict.Add("productname", productname);
        dict.Add("productnumber", productnumber);
        dict.Add("productprice", productprice);
        dict.Add("userId", userId);
        dict.Add("callbackurl", callbackurl);
        callSdkApi("GenerateOrder", Json.Serialize(dict));
    }

    void Externs.IPlatform.Charge(string local_order,string platform_order,string product_id,
        string product_registerid, string product_platformdata, string cyAppKey)
    {
        // The six charge fields travel as one JSON string under fixed literal keys, in the same
        // way as GenerateOrder.
        Dictionary<string, object> dict = new Dictionary<string, object>();
        dict.Add("local_order", local_order);
        dict.Add("platform_order", platform_order);
        dict.Add("product_id", product_id);
        dict.Add("product_registerid", product_registerid);
        dict.Add("product_platformdata", product_platformdata);
        dict.Add("cyAppKey", cyAppKey);
        callSdkApi("Charge", Json.Serialize(dict));
    }

    bool Externs.IPlatform.CheckPayResult(string param)
    {
        // Wraps the raw param in a JSON object under the key param before sending, and returns the
        // Java boolean directly.
        Dictionary<string, object> dict = new Dictionary<string, object>();
        dict.Add("param", param);
        return callSdkApi<bool>("CheckPayResult", Json.Serialize(dict));
    }
    string Externs.IPlatform.GetLastLocalOrderId()
    {
        return callSdkApi<string>("GetLastLocalOrderId");
    }
    string Externs.IPlatform.GetLastProductRegisterId()
    {
        return callSdkApi<string>("GetLastProductRegisterId");
    }

    void Externs.IPlatform.StartProgress()
    {
        //do nothing
    }

    void Externs.IPlatform.StopProgress()
    {
        //do nothing;
    }

    string Externs.IPlatform.Play800ChannelId()
    {
        return callSdkApi<string>("Play800ChannelId");
    }


     bool Externs.IPlatform.HasExitApi
    {
        get
        {
            return callSdkApi<bool>("HasExitApi");
        }
    }

    void Externs.IPlatform.DoExit()
    {
        callSdkApi("DoExit");
    }


       void Externs.IPlatform.SubmitRoleData(long roleid,string rolename, int rolelevel,int serverid, string servername)
    {
        // Unlike OrderRoleInfo, roleid, rolelevel and serverid are numeric here, so they go into
        // the dictionary as numbers rather than strings.
        Dictionary<string, object> dict = new Dictionary<string, object>();
        dict.Add("roleid", roleid);
        dict.Add("rolename", rolename);
        dict.Add("rolelevel", rolelevel);
        dict.Add("serverid", serverid);
        dict.Add("servername", servername);
        callSdkApi("SubmitRoleData", Json.Serialize(dict));
    }


    bool Externs.IPlatform.HasSdkCenterApi
    {
        get
        {
            return callSdkApi<bool>("HasSdkCenterApi");
        }
    }

    void Externs.IPlatform.OpenSdkCenter()
    {
        callSdkApi("OpenSdkCenter");
    }

    void Externs.IPlatform.DoUpdateApp(string version, string updateurl, string desc)
    {
        // Passes three separate string arguments instead of a JSON object, so the Java method
        // needs a matching three-string signature.
        callSdkApi("DoUpdateApp", version, updateurl, desc);
    }
}
