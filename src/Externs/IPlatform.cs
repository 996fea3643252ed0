/*
 * Contract for the game's SDK bridge: capability flags and IDs, then calls for init, sign-in and
 * account switching, tokens, product registration and orders, payment and its result check, role
 * data, progress display, exit, the SDK center and app updates. On Android, GenerateOrder, Charge,
 * CheckPayResult, SubmitRoleData and SetToolBallVisible reach the SDK as one JSON object keyed by
 * parameter name, as BridgeTests checks.
 */
namespace Externs
{
	/// <summary>
	/// The game's SDK: account, payment, role data and app services.
	/// </summary>
	public interface IPlatform
	{
		int ChannelId { get; }
		string AppId { get; }
		bool HasLoginAPI { get; }
		bool HasExitApi { get; }
		bool HasSdkCenterApi { get; }

		void Init(string args);
		void OnDestroy();
		bool IsLogined();
		void DoLogin();
		void SwitchAccount();
		void DoLogout();
		void ClearLogin();
		void UpdateScreenOrientation(int orientation);
		string GetUserId();
		void SetAuthToken(string token);
		string GetAuthToken();
		string GetNickName();
		void SetToolBallVisible(int visible);
		void InitProductRegisterIds(string[] productRegisterIds);
		void OrderRoleInfo(string role_id, string role_level, string balance, string vip_level, string role_name, string gang_name);
		void GenerateOrder(string appid, string appname, string serverid, string servername,
			string product_registerid, string productname,
			string productnumber, string productprice, string userId, string callbackurl);
		void Charge(string local_order, string platform_order, string product_id,
			string product_registerid, string product_platformdata, string cyAppKey);
		bool CheckPayResult(string param);
		string GetLastLocalOrderId();
		string GetLastProductRegisterId();
		void StartProgress();
		void StopProgress();
		string Play800ChannelId();
		void DoExit();
		void SubmitRoleData(long roleid, string rolename, int rolelevel, int serverid, string servername);
		void OpenSdkCenter();
		/// <summary>
		/// Unlike the order and payment calls, these three strings reach the Android SDK as
		/// separate arguments.
		/// </summary>
		void DoUpdateApp(string version, string updateurl, string desc);
	}
}
