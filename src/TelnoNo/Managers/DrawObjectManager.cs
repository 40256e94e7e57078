/*
 * Keeps the scene's draw objects in a BindingList, so bound list boxes update on add, remove and
 * clear.
 */
using System.ComponentModel;
using TelnoNo.Draws;

namespace TelnoNo.Managers
{
	/// <summary>
	/// シーンの描画オブジェクト。一覧の変更は画面（ObjectsControl）に通知される。
	/// </summary>
	public class DrawObjectManager
	{
		BindingList<DrawObject> draws = new BindingList<DrawObject>();

		public BindingList<DrawObject> Draws
		{
			get { return draws; }
		}
	}
}
