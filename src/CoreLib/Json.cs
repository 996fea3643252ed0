namespace CoreLib
{
	/// <summary>
	/// JSON text of plain values, handed on to System.Text.Json.
	/// </summary>
	public static class Json
	{
		public static string Serialize(object obj)
		{
			return System.Text.Json.JsonSerializer.Serialize(obj);
		}
	}
}
