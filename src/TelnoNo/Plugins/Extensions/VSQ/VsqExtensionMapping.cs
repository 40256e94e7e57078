/*
 * Maps the vsq extension to VSQReader, which builds a table from the chosen file.
 */
namespace TelnoNo.Plugins.Extensions.VSQ
{
	public class VsqExtensionMapping : TelnoNo.Plugins.Bases.ExtensionMapping
	{
		public VsqExtensionMapping() : base( "vsq", "拡張子vsqを読み込む。", "vsq" )
		{
		}

		public override object CreateObject(string _filename)
		{
			return VSQReader.CreateObject(_filename);
		}
	}
}
