/*
 * Wraps one GraphicObject placed in the scene. TimeUnits refer to it, and list boxes show it
 * through ToString.
 */
using TelnoNo.Plugins.Bases;

namespace TelnoNo.Draws
{
	/// <summary>
	/// シーンに置かれた描画オブジェクト。一覧には GetFavoriteName（無ければプラグイン名）を表示する。
	/// </summary>
	public class DrawObject
	{
		GraphicObject graphicObject;

		public DrawObject(GraphicObject _graphicObject)
		{
			graphicObject = _graphicObject;
		}

		public GraphicObject GraphicObject
		{
			get { return graphicObject; }
		}

		public override string ToString()
		{
			return graphicObject.GetFavoriteName() ?? graphicObject.Name;
		}
	}
}
