/*
 * Contract for push notifications: a batch registered from one JSON string, or all of them
 * cleared.
 */
namespace Externs
{
	public interface IPushNotifacation
	{
		void RegisterNotifacations(string json);
		void ClearNotifacations();
	}
}
