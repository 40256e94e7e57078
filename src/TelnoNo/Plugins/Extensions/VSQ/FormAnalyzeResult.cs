/*
 * Shows an analyzed VSQ file in tabs. Each track gets a raw tab with its body text and an analyzed
 * tab that lists the start and duration, in seconds, of each timed unit.
 */
using System;
using System.Windows.Forms;
using TelnoNo.Plugins.Extensions.VSQ.Analyzer;

namespace TelnoNo.Plugins.Extensions.VSQ
{
	internal partial class FormAnalyzeResult : Form
	{
		Analyzer.VSQ reader;
		public FormAnalyzeResult(Analyzer.VSQ _reader)
		{
			reader = _reader;
			InitializeComponent();

			foreach (Track track in _reader.Tracks)
			{
				TabPage page = new TabPage(track.Name + " - raw");
				tabControlTracks.TabPages.Add(page);
				TextBox box = new TextBox();
				page.Controls.Add(box);
				box.Multiline = true;
				box.Dock = DockStyle.Fill;
				box.ReadOnly = true;
				box.ScrollBars = ScrollBars.Both;
				// A multiline TextBox breaks lines only at CRLF, so bare LF is widened.
				box.Text = track.Body.Replace("\n", "\r\n");

				page = new TabPage(track.Name + " - analized");
				tabControlTracks.TabPages.Add(page);
				box = new TextBox();
				page.Controls.Add(box);
				box.Multiline = true;
				box.Dock = DockStyle.Fill;
				box.ScrollBars = ScrollBars.Both;
				box.ReadOnly = true;

				VSQTimeTable table = track.GetTimeTable();
				string str = "";
				foreach (VSQTimeUnit u in table.GetUnits())
				{
					// Both ends go through the tempo map, so a duration that spans a tempo change
					// uses each segment's own rate.
					double time = reader.ConvertTimeToSecond(u.Time);
					double end = reader.ConvertTimeToSecond(u.Time + u.Length);
					str += string.Format("time {0} sec. + {1} sec. --- \"{2}\" ({3}) \r\n", 
						time.ToString(), (end - time).ToString(), u.Text, u.Sound);
				}
				box.Text = str;

			}
		}

		private void buttonClose_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
