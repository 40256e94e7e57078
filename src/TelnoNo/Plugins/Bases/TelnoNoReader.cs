using TelnoNo.RSTimeTable;

namespace TelnoNo.Plugins.Bases
{
	/// <summary>
	/// 口パク用のテーブルを作るプラグイン。
	/// </summary>
	public abstract class TelnoNoReader : PluginBase
	{
		public TelnoNoReader(string _name, string _info)
			: base(_name, _info, typeof(TelnoNoReader))
		{
		}

		/// <summary>
		/// テーブルを作る。作らなかった場合は null。
		/// </summary>
		public abstract Table CreateTable();
	}
}
