/*
 * Base for canvas objects. The canvas asks each one for an image at a given time, the object list
 * shows its name and property control, and projects store it through Save and Load.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace TelnoNo.Plugins.Bases
{
	/// <summary>
	/// キャンバスに描画されるオブジェクトのプラグイン。
	/// </summary>
	public abstract class GraphicObject : PluginBase
	{
		public GraphicObject(string _name, string _info)
			: base(_name, _info, typeof(GraphicObject))
		{
		}

		/// <summary>
		/// 指定時間（秒）の画像。描くものがなければ null。
		/// </summary>
		public abstract Image GetImage(double _time);
		public abstract Size GetImageSize();
		public abstract bool ShowSettingDialog();
		/// <summary>
		/// 一覧に表示する名前。無ければ null。
		/// </summary>
		public abstract string GetFavoriteName();
		public abstract bool Save(XmlDocument _doc, XmlElement _elm);
		public abstract bool Load(XmlDocument _doc, XmlElement _elm);
		public abstract Control GetPropertyControl();

		public virtual Image GetTypeIcon()
		{
			// Returns no icon unless a subclass overrides it.
			return null;
		}
	}
}
