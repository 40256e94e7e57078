/*
 * Holds the object list window's default position and size.
 */
using System.Drawing;

namespace TelnoNo.Managers
{
	/// <summary>
	/// 画面の設定。オブジェクトリストの位置と大きさ。
	/// </summary>
	public class Configuration
	{
		public Point ObjectFormPosition { get; set; } = new Point(0, 0);
		public Size ObjectFormSize { get; set; } = new Size(215, 500);
	}
}
