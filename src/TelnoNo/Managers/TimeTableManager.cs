/*
 * Keeps the tables made by readers and finds unused names for new ones.
 */
using System.Collections.Generic;
using TelnoNo.RSTimeTable;

namespace TelnoNo.Managers
{
	/// <summary>
	/// 読み込んだ口パクテーブルを保持する。
	/// </summary>
	public class TimeTableManager
	{
		List<Table> tables = new List<Table>();

		public IList<Table> Tables
		{
			get { return tables; }
		}

		public string GetNewName()
		{
			return GetNewName("テーブル");
		}

		/// <summary>
		/// 保持しているどのテーブルとも違う名前。_name が使われていれば _name2, _name3… とする。
		/// </summary>
		public string GetNewName(string _name)
		{
			string name = _name;
			// Names are compared exactly: when "x" and "x2" are taken, GetNewName("x") returns
			// "x3".
			for (int i = 2; tables.Exists(t => t.Name == name); i++)
			{
				name = _name + i.ToString();
			}
			return name;
		}
	}
}
