/*
 * Plugs AVI output into the host's Output plugin base. Practice opens the option dialog, settings
 * load and save through the shared AviConfig, and the config dialog edits its converter path.
 */
using System.Windows.Forms;
using TelnoNo.Plugins;
using TelnoNo.Plugins.Bases;

namespace TelnoNo.Plugins.Extensions.Avi
{
	public class AviOutput : Output
	{
		public AviOutput()
			: base( "AVI", "Aviファイルを出力する。" )
		{
			// This forces the shared config to exist, so a later SavePluginConfig writes a file
			// instead of returning early.
			AviConfig.GetIncetance();
		}

		public override bool Practice()
		{
			using ( var optionForm = new OptionForm() )
			{
				optionForm.ShowDialog();
				return true;
			}
		}
	
		public override bool HasPluginConfig()
		{
			return true;
		}

		public override bool SavePluginConfig( string _filename )
		{
			return AviConfig.Save( _filename );
		}
		public override bool LoadPluginConfig( string _filename )
		{
			return AviConfig.Load( _filename );
		}
		public override bool HasPluginConfigDialog()
		{
			return true;
		}

		public override bool ShowPluginConfigDialog()
		{
			bool result;

			using ( var configForm = new ConfigForm() )
			{
				AviConfig config = AviConfig.GetIncetance();

				configForm.MtrwFileName = config.Mp3ToRIFFWave;
				result = ( configForm.ShowDialog() == System.Windows.Forms.DialogResult.OK );
				// Cancelling keeps the old path.
				if (result) config.Mp3ToRIFFWave = configForm.MtrwFileName;
			}
			return result;
		}
	}
}
