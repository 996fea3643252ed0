/*
 * Implements the IDataCenterReport analytics interface on Android by forwarding each call to a
 * static Java method of the same name on the class in SDK_JAVA_CLASS. Simple events pass their
 * arguments straight through in order. Item, coin and charge events first pack their fields into a
 * string-keyed dictionary and send it as one JSON string. Each call opens and disposes its own
 * AndroidJavaClass handle, so nothing is held between calls.
 */
using System.Collections.Generic;
using CoreLib;
using Externs;
using UnityEngine;

public class DataCenter_Android:IDataCenterReport
{
	/// <summary>
	/// Fully qualified Java class name, looked up again on every report; every apiName passed to
	/// callSdkApi must be a static method on this class.
	/// </summary>
	const string SDK_JAVA_CLASS = "com.datacenter.report.DataCenterReport";
	#region IDataCenterReport implementation

	/// <summary>
	/// These are explicit interface implementations, so they can only be called through an
	/// IDataCenterReport reference.
	/// </summary>
	void IDataCenterReport.DC_Login(string roleId)
	{
        callSdkApi("DC_Login", roleId);
	}

	void IDataCenterReport.DC_Logout()
	{
        callSdkApi("DC_Logout");
	}

	void IDataCenterReport.DC_setGender(int gender)
	{
        callSdkApi("DC_setGender", gender);
	}
    void IDataCenterReport.DC_setAge(int age)
    {
        callSdkApi("DC_setAge", age);
    }
	void IDataCenterReport.DC_setGameServer(string serverId)
	{
        callSdkApi("DC_setGameServer", serverId);
	}
    void IDataCenterReport.DC_setRoleLevel(int roleLevel)
    {
        callSdkApi("DC_setRoleLevel", roleLevel);
    }

	void IDataCenterReport.DC_taskBegin(string taskId, int taskType)
	{
        callSdkApi("DC_taskBegin", taskId, taskType);
	}

	void IDataCenterReport.DC_taskComplete(string taskId)
	{
        callSdkApi("DC_taskComplete", taskId);
	}

	void IDataCenterReport.DC_taskFail(string taskId, string reason)
	{
        callSdkApi("DC_taskFail", taskId, reason);
	}

	void IDataCenterReport.DC_gateBegin(int seqNo, string gateId)
	{
        callSdkApi("DC_gateBegin", seqNo, gateId);
	}

	void IDataCenterReport.DC_gateComplete(string gateId)
	{
        callSdkApi("DC_gateComplete", gateId);
	}

	void IDataCenterReport.DC_gateFail(string gateId, string reason)
	{
        callSdkApi("DC_gateFail", gateId, reason);
	}

	/// <summary>
	/// The Java side receives a single JSON string and reads the fields back by the exact key names
	/// added below.
	/// </summary>
	void IDataCenterReport.DC_itemBuy(string itemId, string itemType, 
											  int itemCnt, int vituralCurrency,
											  string currencyType, string consumePoint)
	{
		// The keys are fixed and distinct, so Dictionary.Add never meets a duplicate here.
		Dictionary<string, object> ht = new Dictionary<string, object>();
		ht.Add("itemId", itemId);
		ht.Add("itemType", itemType);
		ht.Add("itemCnt", itemCnt);
		ht.Add("vituralCurrency", vituralCurrency);
		ht.Add("currencyType", currencyType);
		ht.Add("consumePoint", consumePoint);
        callSdkApi("DC_itemBuy", Json.Serialize(ht));
	}

	void IDataCenterReport.DC_itemGain(string itemId, string itemType, 
											  int itemCnt, string reason)
	{
		Dictionary<string, object> ht = new Dictionary<string, object>();
		ht.Add("itemId", itemId);
		ht.Add("itemType", itemType);
		ht.Add("itemCnt", itemCnt);
		ht.Add("reason", reason);
		
        callSdkApi("DC_itemGain", Json.Serialize(ht));
	}

	void IDataCenterReport.DC_itemConsume(string itemId, string itemType,
												 int itemCnt, string reason)
	{
		Dictionary<string, object> ht = new Dictionary<string, object>();
		ht.Add("itemId", itemId);
		ht.Add("itemType", itemType);
		ht.Add("itemCnt", itemCnt);
		ht.Add("reason", reason);
		
        callSdkApi("DC_itemConsume", Json.Serialize(ht));
	}

	void IDataCenterReport.DC_coinNum(long coinNum, string coinType)
	{
		Dictionary<string, object> ht = new Dictionary<string, object>();
		ht.Add("coinNum", coinNum);
		ht.Add("coinType", coinType);
		
        callSdkApi("DC_coinNum", Json.Serialize(ht));
	}

	void IDataCenterReport.DC_coinGain(string id, string coinType, long gain, long left)
	{
		Dictionary<string, object> ht = new Dictionary<string, object>();
		ht.Add("id", id);
		ht.Add("coinType", coinType);
		ht.Add("gain", gain);
		ht.Add("left", left);
		
        callSdkApi("DC_coinGain", Json.Serialize(ht));
	}

	void IDataCenterReport.DC_coinLost(string id, string coinType, long lost, long left)
	{
		Dictionary<string, object> ht = new Dictionary<string, object>();
		ht.Add("id", id);
		ht.Add("coinType", coinType);
		ht.Add("lost", lost);
		ht.Add("left", left);
		
        callSdkApi("DC_coinLost", Json.Serialize(ht));
	}

	void IDataCenterReport.DC_chargeSuccess(double currencyAmount, 
											string currencyType, string paymentType)
	{
		Dictionary<string, object> ht = new Dictionary<string, object>();
		ht.Add("currencyAmount", currencyAmount);
		ht.Add("currencyType", currencyType);
		ht.Add("paymentType", paymentType);
		
        callSdkApi("DC_chargeSuccess", Json.Serialize(ht));
	}
	#endregion
    /// <summary>
    /// Opens a handle to the Java class, calls the named static void method with args, and disposes
    /// the handle when the using block ends, even if the call throws. Because of params, callers
    /// may pass any number of arguments. For example, DC_Logout passes none, and DC_taskBegin
    /// passes a string and then an int, which must match the Java signature in that order.
    /// </summary>
    private static void callSdkApi(string apiName, params object[] args)
    {
        using (var javaClass = new AndroidJavaClass(SDK_JAVA_CLASS))
        {
            javaClass.CallStatic(apiName, args);
        }
    }
    /// <summary>
    /// Works like the void overload but returns the Java method's result as T; a new class handle
    /// is created and disposed for each call here too.
    /// </summary>
    private static T callSdkApi<T>(string apiName, params object[] args)
    {
        using (var javaClass = new AndroidJavaClass(SDK_JAVA_CLASS))
        {
           return javaClass.CallStatic<T>(apiName, args);
        }
    }
}
