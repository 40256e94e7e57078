/*
 * Base for plug-ins that turn an opened or dropped file into an object, chosen by the file's
 * extension.
 */
namespace TelnoNo.Plugins.Bases
{
	/// <summary>
	/// 拡張子（ドット無し）にファイルからのオブジェクト生成を関連付けるプラグイン。
	/// </summary>
	public abstract class ExtensionMapping : PluginBase
	{
		string extension;

		public ExtensionMapping(string _name, string _info, string _extension)
			: base(_name, _info, typeof(ExtensionMapping))
		{
			// The host compares this exactly with a lower-cased extension.
			extension = _extension;
		}

		public string Extension
		{
			get { return extension; }
		}

		public abstract object CreateObject(string _filename);
	}
}
