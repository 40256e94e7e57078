namespace TelnoNo
{
	/// <summary>
	/// ログの重要度。Information と ERROR は Info と Error の別名。
	/// </summary>
	public enum LogLevel
	{
		DEBUG,
		Info,
		Information = Info,
		Warn,
		Error,
		ERROR = Error,
	}
}
