/*
 * A dialog for choosing a VSQ file, parsing it, and picking one track and a table name. Analyze
 * loads the file and fills the track list, and selecting a track enables OK. OK stores the file's
 * directory for the next browse. Callers read VSQ, Track, TableName and SymbolEQText once the
 * dialog closes.
 */
using System;
using System.Windows.Forms;
using TelnoNo.Plugins.Extensions.VSQ.Analyzer;
using TelnoNo.Managers;

namespace TelnoNo.Plugins.Extensions.VSQ
{
	internal partial class FormVSQSelect : Form
	{
		Analyzer.VSQ vsq;

		public FormVSQSelect()
		{
			InitializeComponent();
		}

		/// <summary>
		/// ファイル名を指定します。
		/// </summary>
		/// <param name="_filename">ファイル名</param>
		public void SetFileName(string _filename)
		{
			this.textBoxVSQFile.Text = _filename;
			// Tag holds the last name set through TableName. While the text still matches it, the
			// user has not typed a name, so a new one is derived from the file name. Without a
			// Tag, the name is left alone.
			if (this.textBoxName.Tag is string && (string)this.textBoxName.Tag == this.textBoxName.Text)
			{
				this.TableName = ApplicationManager.GetInstance().TimeTableManager.GetNewName(
					System.IO.Path.GetFileNameWithoutExtension(_filename));
			}
		}

		private void buttonBrowse_Click(object sender, EventArgs e)
		{
			try
			{
				openFileDialogVSQ.FileName = this.textBoxVSQFile.Text;
			}
			catch
			{
				openFileDialogVSQ.FileName = "";
			}
			// If reading or assigning the saved directory throws, the dialog opens with an empty
			// start directory.
			try
			{
				openFileDialogVSQ.InitialDirectory = Config.GetIncetance().FilePath;
			}
			catch
			{
				openFileDialogVSQ.InitialDirectory = "";
			}
			if (openFileDialogVSQ.ShowDialog() == DialogResult.OK)
			{
				SetFileName(openFileDialogVSQ.FileName);
			}
		}

		private void buttonAnalyze_Click(object sender, EventArgs e)
		{
			// This local shadows the field, so a failed load keeps the previously analyzed file
			// and track list.
			Analyzer.VSQ vsq = null;
			try
			{
				vsq = new Analyzer.VSQ(this.textBoxVSQFile.Text);
			}
			catch
			{
				MessageBox.Show("VSQファイルが読み込めませんでした。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			this.vsq = vsq;
			this.textBoxTrackNum.Text = vsq.Tracks.Count.ToString();

			this.comboBoxTracks.Items.Clear();

			foreach (Track t in vsq.Tracks)
			{
				comboBoxTracks.Items.Add(t);
			}

			// Setting index 0 raises SelectedIndexChanged, which enables OK. A file with no tracks
			// after track 0 leaves the track group disabled.
			groupBoxTrack.Enabled = false;
			if (this.comboBoxTracks.Items.Count > 0)
			{
				this.comboBoxTracks.SelectedIndex = 0;
				groupBoxTrack.Enabled = true;
			}
		}

		public Analyzer.VSQ VSQ
		{
			get
			{
				return this.vsq;
			}
		}
		private void comboBoxTracks_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.buttonOK.Enabled = this.comboBoxTracks.SelectedItem != null;
		}

		private void buttonShowResult_Click(object sender, EventArgs e)
		{
			if (this.vsq != null)
			{
				using (FormAnalyzeResult f = new FormAnalyzeResult(this.vsq))
				{
					f.ShowDialog();
				}
			}
		}

		public Track Track
		{
			get
			{
				if (this.comboBoxTracks.SelectedItem == null)
					return null;

				return (Track)this.comboBoxTracks.SelectedItem;
			}
		}

		public string TableName
		{
			get
			{
				return this.textBoxName.Text;
			}
			set
			{
				this.textBoxName.Text = value;
				this.textBoxName.Tag = value;
			}
		}
		public bool SymbolEQText
		{
			get
			{
				return this.checkBoxSymbolEQText.Checked;
			}
			set
			{
				this.checkBoxSymbolEQText.Checked = value;
			}
		}

		/// <summary>
		/// Runs before the dialog closes with the OK result that the button's DialogResult
		/// supplies.
		/// </summary>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			Config.GetIncetance().FilePath = System.IO.Path.GetDirectoryName(this.textBoxVSQFile.Text);
		}
	}
}
