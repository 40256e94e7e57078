/*
 * Appends tab-separated lines to one log file in the program folder through a single instance
 * created on first use.
 */
using System;
using System.IO;

namespace TelnoNo
{
	/// <summary>
	/// プログラムと同じフォルダの TelnoNo.log に、時刻・重要度・発生元・内容を1行ずつ追記する。
	/// </summary>
	public class Logger
	{
		static Logger instance;
		string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TelnoNo.log");

		private Logger()
		{
		}

		public static Logger GetInstance()
		{
			if (instance == null)
			{
				instance = new Logger();
			}
			return instance;
		}

		public void Write(LogLevel _level, string _source, string _message)
		{
			// Writes through the single instance are serialized, so lines from different threads
			// don't interleave.
			lock (this)
			{
				File.AppendAllText(path, string.Format("{0:yyyy/MM/dd HH:mm:ss}\t{1}\t{2}\t{3}{4}",
					DateTime.Now, _level, _source, _message, Environment.NewLine));
			}
		}

		public void ErrorWrite(string _source, Exception _exception)
		{
			// Logs the exception's full text, with its type, message and stack trace.
			Write(LogLevel.ERROR, _source, _exception.ToString());
		}
	}
}
