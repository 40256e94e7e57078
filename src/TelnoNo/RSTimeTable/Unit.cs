/*
 * One lip-sync interval in seconds; Length is End minus Start.
 */
namespace TelnoNo.RSTimeTable
{
	/// <summary>
	/// 口パクの1区間。時間は秒。
	/// </summary>
	public class Unit
	{
		public double Start;
		public double End;
		public string Text = "";
		public string Symbol = "";

		public double Length
		{
			get { return End - Start; }
		}
	}
}
