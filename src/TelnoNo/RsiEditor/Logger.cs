/*
 * A single shared logger appends tab-separated, timestamped lines to RsiEditor.log beside the
 * executable. Writes before Open or after Close are dropped. AutoFlush puts each line on disk as
 * soon as it is written.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace TelnoNo.RsiEditor
{
	/// <summary>
	/// 機能概要：ログ出力（プログラムと同じフォルダの RsiEditor.log へ追記）
	/// </summary>
	internal class Logger
	{
		private static Logger instance = new Logger();

		/// <summary>
		/// Open されるまでは null で、その間の書き込みは捨てる
		/// </summary>
		private StreamWriter writer = null;

		public static Logger GetInstance()
		{
			return instance;
		}

		public void Open()
		{
			writer = new StreamWriter(Path.Combine(Application.StartupPath, "RsiEditor.log"), true);
			writer.AutoFlush = true;
		}

		public void Close()
		{
			if (writer != null)
				writer.Close();
			writer = null;
		}

		public void Write(LogLevel _level, string _source, string _message)
		{
			// Locking keeps each line whole when several threads write at once.
			lock (this)
			{
				if (writer != null)
					writer.WriteLine("{0:yyyy/MM/dd HH:mm:ss}\t{1}\t{2}\t{3}", DateTime.Now, _level, _source, _message);
			}
		}

		public void ErrorWrite(string _source, Exception _ex)
		{
			Write(LogLevel.Error, _source, _ex.ToString());
		}
	}
}
