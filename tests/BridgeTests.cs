/*
 * Checks that each platform service, once Host.Start has filled the slots, turns its calls into
 * static calls on Java SDK classes, read back from what the stubbed AndroidJavaClass logs. Each
 * test captures that log with Host.Log and looks for exact text, so the argument form matters:
 * several SDK calls pack their arguments into one JSON object keyed by parameter name, while
 * others pass plain strings. Typed calls answer their type's default in the stub, which is why
 * sign-in and payment checks come back false.
 */
using Externs;
using Xunit;

public class BridgeTests
{
	/// <summary>
	/// The Java class prefix of the game SDK; each expected log line is this prefix followed by the
	/// method name and its arguments.
	/// </summary>
	private const string Sdk = "com.plugin.GameSdk.";

	[Fact]
	public void AccountCallsReachTheSdkAndNobodyIsSignedIn()
	{
		Host.Start();
		IPlatform sdk = PlatformAPIs.LibPlatform;
		// Starts true so that the assertion proves IsLogined really answered false, the default
		// the stub's CallStatic<T> gives.
		bool logined = true;

		string log = Host.Log(() =>
		{
			sdk.Init("{\"debug\":1}");
			sdk.DoLogin();
			logined = sdk.IsLogined();
			sdk.SetAuthToken("token-1");
		});

		Assert.Contains(Sdk + "Init({\"debug\":1})", log);
		Assert.Contains(Sdk + "DoLogin()", log);
		Assert.Contains(Sdk + "IsLogined()", log);
		Assert.Contains(Sdk + "SetAuthToken(token-1)", log);
		Assert.False(logined);
	}

	[Fact]
	public void PaymentSendsOneJsonStringAndNothingIsPaid()
	{
		Host.Start();
		IPlatform sdk = PlatformAPIs.LibPlatform;
		bool paid = true;

		string log = Host.Log(() =>
		{
			sdk.GenerateOrder("app", "Game", "s1", "Server 1", "reg1", "Gems", "10", "6.00", "u1", "cb");
			sdk.Charge("lo1", "po1", "p1", "reg1", "data", "key");
			paid = sdk.CheckPayResult("lo1");
		});

		// The ten string arguments become one JSON object whose keys follow the parameter order
		// and whose values stay quoted strings.
		Assert.Contains(Sdk + "GenerateOrder({\"appid\":\"app\",\"appname\":\"Game\",\"serverid\":\"s1\",\"servername\":\"Server 1\","
			+ "\"product_registerid\":\"reg1\",\"productname\":\"Gems\",\"productnumber\":\"10\",\"productprice\":\"6.00\","
			+ "\"userId\":\"u1\",\"callbackurl\":\"cb\"})", log);
		Assert.Contains(Sdk + "Charge({\"local_order\":\"lo1\",\"platform_order\":\"po1\",\"product_id\":\"p1\","
			+ "\"product_registerid\":\"reg1\",\"product_platformdata\":\"data\",\"cyAppKey\":\"key\"})", log);
		Assert.Contains(Sdk + "CheckPayResult({\"param\":\"lo1\"})", log);
		Assert.False(paid);
	}

	[Fact]
	public void RoleAndAppCallsKeepTheirArgumentForms()
	{
		Host.Start();
		IPlatform sdk = PlatformAPIs.LibPlatform;

		string log = Host.Log(() =>
		{
			// 9000000001 is past the int range, so this checks that the long roleid stays a whole
			// unquoted JSON number; the int level and server id stay unquoted too.
			sdk.SubmitRoleData(9000000001, "Hero", 12, 3, "Server 3");
			sdk.SetToolBallVisible(1);
			sdk.DoUpdateApp("1.2", "http://localhost/app", "fixes");
		});

		Assert.Contains(Sdk + "SubmitRoleData({\"roleid\":9000000001,\"rolename\":\"Hero\",\"rolelevel\":12,\"serverid\":3,\"servername\":\"Server 3\"})", log);
		Assert.Contains(Sdk + "SetToolBallVisible({\"visible\":1})", log);
		// DoUpdateApp's three strings are joined by ", " as separate arguments, not JSON.
		Assert.Contains(Sdk + "DoUpdateApp(1.2, http://localhost/app, fixes)", log);
	}

	[Fact]
	public void PushForwardsTheJsonUnchanged()
	{
		Host.Start();
		string json = "[{\"id\":1,\"text\":\"Energy is full\",\"time\":3600}]";

		string log = Host.Log(() =>
		{
			PlatformAPIs.LibPushNotifacation.RegisterNotifacations(json);
			PlatformAPIs.LibPushNotifacation.ClearNotifacations();
		});

		// The JSON array reaches the push SDK exactly as given, with no re-serialization.
		Assert.Contains("com.plugin.push.PushSdk.RegisterNotifacations(" + json + ")", log);
		Assert.Contains("com.plugin.push.PushSdk.ClearNotifacations()", log);
	}

	[Fact]
	public void AnalyticsSendsEventsAndItemsAsOneJsonString()
	{
		Host.Start();
		IDataCenterReport report = PlatformAPIs.LibDataCenterReport;

		string log = Host.Log(() =>
		{
			report.DC_Login("role-7");
			report.DC_itemBuy("sword", "weapon", 2, 100, "gold", "shop");
		});

		// DC_Login passes its id as a bare string, while DC_itemBuy packs its arguments into JSON
		// with itemCnt and vituralCurrency as numbers.
		Assert.Contains("com.datacenter.report.DataCenterReport.DC_Login(role-7)", log);
		Assert.Contains("com.datacenter.report.DataCenterReport.DC_itemBuy({\"itemId\":\"sword\",\"itemType\":\"weapon\",\"itemCnt\":2,"
			+ "\"vituralCurrency\":100,\"currencyType\":\"gold\",\"consumePoint\":\"shop\"})", log);
	}

	[Fact]
	public void ActivityIndicatorIsSmallAndStartsAndStops()
	{
		Host.Start();

		string log = Host.Log(() =>
		{
			ExternAPIs.LibActivityIndicator.Init();
			ExternAPIs.LibActivityIndicator.StartAnimation();
			ExternAPIs.LibActivityIndicator.StopAnimation();
		});

		// Comparing the whole log also proves the order and that nothing else was logged; the
		// style line comes from Init. Console.WriteLine ends lines with "\n" only where that is
		// the platform's newline.
		Assert.Equal("Handheld.SetActivityIndicatorStyle(Small)\nHandheld.StartActivityIndicator()\nHandheld.StopActivityIndicator()\n", log);
	}
}
