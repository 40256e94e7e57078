/*
 * Progress window on the export's worker thread; a timer copies the shared fraction into the bar
 * and closes the window when the worker is asked to cancel.
 */
using System;
using System.Windows.Forms;

namespace TelnoNo.Plugins.Extensions.Avi
{
	internal partial class ProgressForm : Form
	{
		private ProgressOption option;
		public ProgressForm(ProgressOption _option)
		{
			this.option = _option;
			InitializeComponent();
		}

		private void timerProgress_Tick( object sender, EventArgs e )
		{
			if ( this.option.Worker.CancellationPending )
			{
				this.Close();
			}
			double percentage = 0.0;
			lock ( this.option )
			{
				percentage = this.option.Percentage;
			}
			// With the default Maximum of 100, a fraction of 0.5 gives 50.
			progressBar1.Value = ( (int)( this.progressBar1.Maximum * percentage ) );
		}

		private void buttonCancel_Click( object sender, EventArgs e )
		{
			this.Close();
		}
	}
}
