namespace Externs
{
	/// <summary>
	/// Receives a message or a URL from the web view.
	/// </summary>
	public delegate void MsgCallback(string msg);
}
