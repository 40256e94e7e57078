/*
 * Base class for plugins. It holds a name, a description and a Type that are set once in the
 * constructor and exposed read-only. Each config hook returns false here, so a plugin that
 * overrides nothing reports no config file, no load or save, and no dialog.
 */
using System;

namespace TelnoNo.Plugins
{
	/// <summary>
	/// プラグインの基底。名前、説明、種類（基底クラスの型）を持つ。
	/// 設定ファイルも設定ダイアログも持たないのが既定。
	/// </summary>
	public abstract class PluginBase
	{
		string name;
		string info;
		Type kind;

		public PluginBase(string _name, string _info, Type _kind)
		{
			name = _name;
			info = _info;
			kind = _kind;
		}

		public string Name
		{
			get { return name; }
		}

		public string Info
		{
			get { return info; }
		}

		public Type Kind
		{
			get { return kind; }
		}

		public virtual bool HasPluginConfig()
		{
			return false;
		}

		public virtual bool SavePluginConfig(string _filename)
		{
			return false;
		}

		public virtual bool LoadPluginConfig(string _filename)
		{
			return false;
		}

		public virtual bool HasPluginConfigDialog()
		{
			return false;
		}

		public virtual bool ShowPluginConfigDialog()
		{
			return false;
		}
	}
}
