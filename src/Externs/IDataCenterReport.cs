/*
 * Contract for the game's analytics events: a role's sign-in and sign-out, its gender, age, server
 * and level, task and gate progress, items bought, gained and consumed, coin balance and flows,
 * and successful charges. All nineteen calls return nothing, so a caller learns nothing back from
 * the reporter.
 */
namespace Externs
{
	/// <summary>
	/// Analytics events of the game.
	/// </summary>
	public interface IDataCenterReport
	{
		void DC_Login(string roleId);
		void DC_Logout();
		void DC_setGender(int gender);
		void DC_setAge(int age);
		void DC_setGameServer(string serverId);
		void DC_setRoleLevel(int roleLevel);
		void DC_taskBegin(string taskId, int taskType);
		void DC_taskComplete(string taskId);
		void DC_taskFail(string taskId, string reason);
		void DC_gateBegin(int seqNo, string gateId);
		void DC_gateComplete(string gateId);
		void DC_gateFail(string gateId, string reason);
		/// <summary>
		/// The Android reporter sends these six arguments as one JSON object keyed by parameter
		/// name, with the int counts unquoted, as AnalyticsSendsEventsAndItemsAsOneJsonString
		/// checks.
		/// </summary>
		void DC_itemBuy(string itemId, string itemType, int itemCnt, int vituralCurrency, string currencyType, string consumePoint);
		void DC_itemGain(string itemId, string itemType, int itemCnt, string reason);
		void DC_itemConsume(string itemId, string itemType, int itemCnt, string reason);
		void DC_coinNum(long coinNum, string coinType);
		void DC_coinGain(string id, string coinType, long gain, long left);
		void DC_coinLost(string id, string coinType, long lost, long left);
		void DC_chargeSuccess(double currencyAmount, string currencyType, string paymentType);
	}
}
