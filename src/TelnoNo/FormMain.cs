/*
 * Main editor window that turns a VSQ file's tracks and a list of singer/object configs into an
 * animated view. At startup every subfolder holding a config.xml becomes a selectable
 * SingerConfig. After a VSQ file is parsed, each row added to listViewSinger carries a SingerTag,
 * and after every add, apply, delete or reorder RefreshViewSetting rebuilds the ViewManager from
 * the list in row order. Playback toggles the view clock and a timer whose ticks repaint the
 * preview, with an optional WAVE played alongside, and AVI export hands the same view to
 * FormAviOutput. Control Tag properties carry parsed state: bool toggle flags on the play and
 * analyse buttons, a double scale and a Point position on their text boxes.
 */
namespace TelnoNo
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Collections.Generic;
    using TelnoNo.Analyzer;
    using TelnoNo.Singer;
	using TelnoNo.Manager;

	public partial class FormMain : Form
	{
	    /// <summary>
	    /// Per-row data kept in ListViewItem.Tag; the row order is the order in which entries are
	    /// passed to view.AddSinger.
	    /// </summary>
	    class SingerTag
		{
			public SingerConfig Config;
			public Track track;
			public double Scale = 1.0;
			public Point Position = new Point(0, 0);
		}
		
		/// <summary>
		/// Holds each SingerConfig loaded in the constructor; these are the same objects placed in
		/// comboBoxSinger.
		/// </summary>
		private List<SingerConfig> configs = new List<SingerConfig>();
		private ViewManager view;
        /// <summary>
        /// Set by a successful analysis and reset to null when the analysis is cancelled.
        /// </summary>
        private VSQReader vsq;

        /// <summary>
        /// Non-null only while a WAVE file is playing; the stop branch of buttonPlay_Click stops
        /// and disposes it.
        /// </summary>
        private SingSongManager ssmanager;

        /// <summary>
        /// Cursor position in picture-box client coordinates, updated by MouseMove while a position
        /// is being picked.
        /// </summary>
        private Point selectingPos = new Point(0, 0);
        /// <summary>
        /// Config size already multiplied by the scale, in canvas pixels; Paint shrinks it again by
        /// the display ratio.
        /// </summary>
        private Size selectingSize = new Size(1, 1);
        private Pen selectingPen = new Pen(Color.Red, 2.0f);
        /// <summary>
        /// True from buttonSingerPosSel_Click until the next mouse click on the picture box.
        /// </summary>
        private bool isSelectingPosition;

		/// <summary>
		/// Builds the form, loads configs and creates the view at the numeric defaults of 512x384.
		/// </summary>
		public FormMain()
		{
            InitializeComponent();

            //
            // Get configs
            //

            string[] dirs = System.IO.Directory.GetDirectories(Application.StartupPath);
            foreach (string dir in dirs)
            {
                string fnConfig = System.IO.Path.Combine(dir, "config.xml");
                if (System.IO.File.Exists(fnConfig))
                {
                    // A folder whose config throws while loading is skipped, so one bad folder
                    // does not stop the others from loading.
                    try
                    {
                        SingerConfig c = new SingerConfig(fnConfig, dir);
                        configs.Add(c);
                        comboBoxSinger.Items.Add(c);
                    }
                    catch
                    {
                    }
                }
            }
            if (comboBoxSinger.Items.Count > 0)
            {
                // This raises comboBoxSinger_SelectedIndexChanged, which does nothing yet because
                // the track combo is still empty.
                comboBoxSinger.SelectedIndex = 0;
            }

            view = new ViewManager(new Size((int)numericUpDownDrawWidth.Value, (int)numericUpDownDrawHeight.Value));
		}

        private void buttonBrowseVSQ_Click(object sender, EventArgs e)
        {
            if (openFileDialogVSQ.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                textBoxSingerVSQFile.Text = openFileDialogVSQ.FileName;
            }
        }

		/// <summary>
		/// Copies the selected row back into the form fields, writing both Text and Tag so
		/// ReadSingerForm sees the row's values without a Validating pass. Up is enabled unless the
		/// row is first, Down unless it is last.
		/// </summary>
		private void listViewSinger_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (listViewSinger.SelectedItems.Count == 1)
			{
				SingerTag tag = (SingerTag)listViewSinger.SelectedItems[0].Tag;

				comboBoxSinger.SelectedItem = tag.Config;
				comboBoxSingerTrack.SelectedItem = tag.track;
                comboBoxSinger.SelectedItem = tag.Config;
                comboBoxSingerTrack.SelectedItem = tag.track;

				textBoxSingerScale.Text = tag.Scale.ToString();
				textBoxSingerScale.Tag = tag.Scale;
				textBoxSingerPosition.Text = string.Format("{0}, {1}", tag.Position.X.ToString(), tag.Position.Y.ToString());
				textBoxSingerPosition.Tag = tag.Position;

				buttonSingerApply.Enabled = true;
				buttonSingerDelete.Enabled = true;
				buttonSingerUP.Enabled = (listViewSinger.SelectedItems[0].Index > 0);
				buttonSingerDown.Enabled = (listViewSinger.SelectedItems[0].Index < (listViewSinger.Items.Count - 1));
			}
			else
			{
				buttonSingerApply.Enabled = false;
				buttonSingerDelete.Enabled = false;
				buttonSingerUP.Enabled = false;
				buttonSingerDown.Enabled = false;
			}
		}

		/// <summary>
		/// The button's Tag flips between analyse (null or false) and cancel (true). A parse
		/// failure shows a message and returns before any control is locked or the flag is set.
		/// </summary>
		private void buttonSingerReadTrack_Click(object sender, EventArgs e)
		{
			if ((buttonSingerReadTrack.Tag == null) || ((bool)(buttonSingerReadTrack.Tag) == false))
			{
				try
				{
					vsq = new VSQReader(textBoxSingerVSQFile.Text);
                    comboBoxSingerTrack.Items.Clear();
					foreach (Track t in vsq.Tracks)
					{
						comboBoxSingerTrack.Items.Add(t);
					}
				}
				catch
				{
					MessageBox.Show("解析に失敗しました。 file:" + textBoxSingerVSQFile.Text,
						"エラー",
						MessageBoxButtons.OK,
						MessageBoxIcon.Stop);
					return;
				}

				if (comboBoxSingerTrack.Items.Count > 0)
				{
					comboBoxSingerTrack.SelectedIndex = 0;
				}

				// Locks file selection and unlocks the singer list and settings only after tracks
				// are loaded.
				textBoxSingerVSQFile.Enabled = false;
				buttonBrowseVSQ.Enabled = false;
				buttonSingerReadTrack.Text = "解析取り消し";
				listViewSinger.Enabled = true;
				groupBoxSingerConf.Enabled = true;
				buttonSingerReadTrack.Tag = true;
			}
			else
			{
                // Cancelling wipes all singer rows and the view, so the user must confirm first.
                DialogResult dr =
                    MessageBox.Show("歌手/オブジェクトの設定がクリアされますが宜しいですか？",
                    "確認",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);
                if (dr == DialogResult.Yes)
                {
                    vsq = null;
                    view.Clear();

                    listViewSinger.Items.Clear();
                    comboBoxSinger.SelectedItem = null;
                    comboBoxSingerTrack.SelectedItem = null;
                    textBoxSingerVSQFile.Enabled = true;
                    buttonBrowseVSQ.Enabled = true;
                    buttonSingerReadTrack.Text = "解析";
                    listViewSinger.Enabled = false;
                    groupBoxSingerConf.Enabled = false;
                    buttonSingerReadTrack.Tag = false;
                }
			}
		}

		/// <summary>
		/// Builds a SingerTag from the form, or returns null after a message if either combo has no
		/// selection. Scale and position come from the text boxes' Tag values. A missing or wrongly
		/// typed Tag makes the cast throw, and the defaults 1.0 and (0, 0) are used instead.
		/// </summary>
		private SingerTag ReadSingerForm()
		{
			if ((comboBoxSinger.SelectedItem == null) || (comboBoxSingerTrack.SelectedItem == null))
			{
				MessageBox.Show("必要な項目が選択されていません。",
					"エラー",
					MessageBoxButtons.OK,
					MessageBoxIcon.Stop);
				return null;
			}

			double scale;

			try
			{
				scale = (double)(textBoxSingerScale.Tag);
			}
			catch
			{
				scale = 1.0;
			}

			Point pos;

			try
			{
				pos = (Point)(textBoxSingerPosition.Tag);
			}
			catch
			{
				pos = new Point(0, 0);
			}

			SingerTag tag = new SingerTag();
			tag.Config = (SingerConfig)comboBoxSinger.SelectedItem;
			tag.track = (Track)comboBoxSingerTrack.SelectedItem;
			tag.Scale = scale;
			tag.Position = pos;

			return tag;
		}

		/// <summary>
		/// Rebuilds the view from scratch so it always matches the list exactly; entries are added
		/// top row first.
		/// </summary>
		private void RefreshViewSetting()
		{
			view.Clear();
			foreach (ListViewItem item in listViewSinger.Items)
			{
				SingerTag tag = (SingerTag)item.Tag;

                view.AddSinger(tag.Position, tag.Scale, tag.Config, tag.track);
			}
		}

		/// <summary>
		/// Adds a row built from the form, then resets the form to the first singer and track,
		/// scale 1 and position (0, 0), Tags included.
		/// </summary>
		private void buttonSingerAdd_Click(object sender, EventArgs e)
		{
			SingerTag tag = ReadSingerForm();

			if (tag != null)
			{
				ListViewItem item = new ListViewItem();
				item.Text = tag.Config.Title;
				if (tag.Config.HasMouthImages() == false)
				{
					// Configs without mouth images do not use a track, so the column shows a
					// placeholder instead.
					item.SubItems.Add("-----");
				}
				else
				{
   					item.SubItems.Add(tag.track.ToString());
				}
				// E.g. position (10, 20) at scale 1.5 displays as "(10, 20)x1.5".
				item.SubItems.Add(string.Format("({0}, {1})x{2}",
					tag.Position.X.ToString(),
					tag.Position.Y.ToString(),
					tag.Scale.ToString()));
				item.Tag = tag;

				listViewSinger.Items.Add(item);

				comboBoxSinger.SelectedIndex = 0;
				comboBoxSingerTrack.SelectedIndex = 0;
				textBoxSingerScale.Text = "1";
				textBoxSingerScale.Tag = 1.0;
				textBoxSingerPosition.Text = "0, 0";
				textBoxSingerPosition.Tag = new Point(0, 0);

				RefreshViewSetting();
				pictureBoxMain.Refresh();
			}
		}

		/// <summary>
		/// Replaces the selected row's tag and text in place. Unlike Add, the track column always
		/// shows the track name.
		/// </summary>
		private void buttonSingerApply_Click(object sender, EventArgs e)
		{
			if (listViewSinger.SelectedItems.Count != 1)
			{
				return;
			}

			SingerTag tag = ReadSingerForm();

			if (tag != null)
			{
				ListViewItem item = listViewSinger.SelectedItems[0];
				item.Text = tag.Config.Title;
				item.SubItems[1].Text = tag.track.ToString();
				item.SubItems[2].Text = string.Format("({0}, {1})x{2}",
					tag.Position.X.ToString(),
					tag.Position.Y.ToString(),
					tag.Scale.ToString());
				item.Tag = tag;

				RefreshViewSetting();
				pictureBoxMain.Refresh();
			}
		}

		private void buttonSingerDelete_Click(object sender, EventArgs e)
		{
			if (listViewSinger.SelectedItems.Count != 1)
			{
				return;
			}
			listViewSinger.Items.Remove(listViewSinger.SelectedItems[0]);

			RefreshViewSetting();
			pictureBoxMain.Refresh();
		}

		/// <summary>
		/// Swaps the selected row with the one above. The higher index is removed first so the
		/// lower index stays valid. For selIndex 2: remove 2 (a), remove 1 (b), insert a at 1,
		/// insert b at 2.
		/// </summary>
		private void buttonSingerUP_Click(object sender, EventArgs e)
		{
			if (listViewSinger.SelectedItems.Count != 1)
			{
				return;
			}

			int selIndex = listViewSinger.SelectedItems[0].Index;

			if (selIndex <= 0)
			{
				return;
			}

			ListViewItem item_b = listViewSinger.Items[selIndex - 1];
			ListViewItem item_a = listViewSinger.SelectedItems[0];

			listViewSinger.Items.RemoveAt(selIndex);
			listViewSinger.Items.RemoveAt(selIndex - 1);
			listViewSinger.Items.Insert(selIndex - 1, item_a);
			listViewSinger.Items.Insert(selIndex, item_b);

			RefreshViewSetting();
			pictureBoxMain.Refresh();
		}

		/// <summary>
		/// Mirror of the Up handler. For selIndex 1: remove 2 (b), remove 1 (a), insert b at 1,
		/// insert a at 2.
		/// </summary>
		private void buttonSingerDown_Click(object sender, EventArgs e)
		{
			if (listViewSinger.SelectedItems.Count != 1)
			{
				return;
			}

			int selIndex = listViewSinger.SelectedItems[0].Index;

			if (selIndex >= (listViewSinger.Items.Count - 1))
			{
				return;
			}

			ListViewItem item_a = listViewSinger.SelectedItems[0];
			ListViewItem item_b = listViewSinger.Items[selIndex + 1];

			listViewSinger.Items.RemoveAt(selIndex + 1);
			listViewSinger.Items.RemoveAt(selIndex);
			listViewSinger.Items.Insert(selIndex, item_b);
			listViewSinger.Items.Insert(selIndex + 1, item_a);

			RefreshViewSetting();
			pictureBoxMain.Refresh();
		}

		/// <summary>
		/// Fits the canvas into the picture box with ratio r, the smaller of the width and height
		/// ratios, capped at 1 so the image is never enlarged, and centres it. E.g. a 512x384
		/// canvas in a 256x384 box gives rH 0.5 and rV 1.0, so r is 0.5, p_x is 0 and p_y is
		/// (384-192)/2 = 96. A 708x425 box gives r 1.107, which is capped to 1.0, so the offset is
		/// (98, 20).
		/// </summary>
		private void pictureBoxMain_Paint(object sender, PaintEventArgs e)
		{
			Size imgSize = view.GetSize();
			Size windowSize = pictureBoxMain.Size;

			double rH = (double)(windowSize.Width) / imgSize.Width;
			double rV = (double)(windowSize.Height) / imgSize.Height;
			double r = (rH < rV) ? rH : rV;

			if (r > 1.0)
			{
				r = 1.0;
			}

			int p_x = (int)((windowSize.Width - (imgSize.Width * r)) / 2.0);
			int p_y = (int)((windowSize.Height - (imgSize.Height * r)) / 2.0);

			// Outside playback GetNowTime returns 0, so the preview shows the first frame.
			Image img = view.GetImage(GetNowTime());

			if (img != null)
			{
				e.Graphics.Clear(Color.Black);
                e.Graphics.DrawImage(img, p_x, p_y, (float)(imgSize.Width * r), (float)(imgSize.Height * r));
			}

            if (isSelectingPosition == true)
            {
                // The selection rectangle's top-left corner follows the cursor, and its size is
                // the scaled config size shrunk by the display ratio.
                e.Graphics.DrawRectangle(selectingPen, selectingPos.X, selectingPos.Y, (int)(selectingSize.Width * r), (int)(selectingSize.Height * r));
                // Converts the window-space cursor into canvas coordinates: its offset from the
                // letterbox divided by r.
                int p_x2 = (int)((selectingPos.X - p_x) / r);
                int p_y2 = (int)((selectingPos.Y - p_y) / r);
				// Writing Tag here lets ReadSingerForm use the picked point directly. E.g. cursor
				// x 148, p_x 0 and r 0.5 give (148-0)/0.5 = 296.
				textBoxSingerPosition.Text = string.Format("{0}, {1}", p_x2.ToString(), p_y2.ToString());
				textBoxSingerPosition.Tag = new Point(p_x2, p_y2);
            }
		}

		/// <summary>
		/// Each move while picking triggers Paint, which redraws the rectangle and updates the
		/// position box.
		/// </summary>
		private void pictureBoxMain_MouseMove(object sender, MouseEventArgs e)
		{
            if (isSelectingPosition == true)
            {
                selectingPos = new Point(e.X, e.Y);
                pictureBoxMain.Refresh();
            }
		}

		/// <summary>
		/// A click ends picking; the position last computed by Paint stays in the text box and its
		/// Tag.
		/// </summary>
		private void pictureBoxMain_MouseDown(object sender, MouseEventArgs e)
		{
            if (isSelectingPosition == true)
            {
                isSelectingPosition = false;
                tabControlControl.Enabled = true;
                this.Refresh();
            }
		}

		/// <summary>
		/// Applies the numeric width and height, each limited to 1..2048 by the controls, to the
		/// view canvas.
		/// </summary>
		private void buttonDrawRefresh_Click(object sender, EventArgs e)
		{
			view.SetSize(new Size((int)numericUpDownDrawWidth.Value, (int)numericUpDownDrawHeight.Value));
			pictureBoxMain.Refresh();
		}

		/// <summary>
		/// Sets the end time to the longest track among the rows plus 3 seconds, e.g. 42.5 becomes
		/// 45.5. With no rows it shows an error and sets 0.0.
		/// </summary>
		private void buttonPlayTimeAuto_Click(object sender, EventArgs e)
		{
			if (listViewSinger.Items.Count == 0)
			{
				MessageBox.Show("歌手が設定されていません。",
					"エラー",
					MessageBoxButtons.OK,
					MessageBoxIcon.Stop);

				textBoxPlayTime.Text = "0.0";

				return;
			}

			double dMaxTime = 0;
			foreach (ListViewItem item in listViewSinger.Items)
			{
				SingerTag tag = (SingerTag)item.Tag;
				double d = tag.track.GetLength();
				if (dMaxTime < d)
				{
					dMaxTime = d;
				}
			}
			textBoxPlayTime.Text = (dMaxTime + 3.0).ToString();
		}

		private void buttonBrowseWAVE_Click(object sender, EventArgs e)
		{
			if (openFileDialogWAVE.ShowDialog() == DialogResult.OK)
			{
				textBoxWave.Text = openFileDialogWAVE.FileName;
			}
		}

		private void pictureBoxMain_Resize(object sender, EventArgs e)
		{
			pictureBoxMain.Refresh();
		}

		/// <summary>
		/// Resets the track combo to its first track whenever the singer changes, and disables it
		/// for configs without mouth images. It only acts once tracks have been loaded.
		/// </summary>
		private void comboBoxSinger_SelectedIndexChanged(object sender, EventArgs e)
		{
			if ((comboBoxSingerTrack.Items.Count > 0) && (comboBoxSinger.SelectedItem != null))
			{
				SingerConfig config = (SingerConfig)comboBoxSinger.SelectedItem;
				if (config.HasMouthImages())
				{
					comboBoxSingerTrack.SelectedIndex = 0;
					comboBoxSingerTrack.Enabled = true;
				}
				else
				{
					comboBoxSingerTrack.SelectedIndex = 0;
					comboBoxSingerTrack.Enabled = false;
				}
			}
		}

        /// <summary>
        /// Starts position picking with the rectangle size set to the config size times the scale
        /// text, e.g. 200x300 at 1.5 becomes 300x450. Tabs are disabled until the picture box is
        /// clicked.
        /// </summary>
        private void buttonSingerPosSel_Click(object sender, EventArgs e)
        {
		    double dScale = System.Convert.ToDouble(textBoxSingerScale.Text);
			SingerConfig config = (SingerConfig)comboBoxSinger.SelectedItem;

            if (comboBoxSinger.SelectedItem == null)
            {
				MessageBox.Show("歌手／オブジェクトが選択されていません",
					"エラー",
					MessageBoxButtons.OK,
					MessageBoxIcon.Stop);
				return;
            }

            selectingSize = config.GetSize();
            selectingSize.Width = (int)(selectingSize.Width * dScale);
            selectingSize.Height = (int)(selectingSize.Height * dScale);

            isSelectingPosition = true;
            tabControlControl.Enabled = false;
        }

		/// <summary>
		/// Accepts only positive numbers. Tag is written before the range check, so a zero or
		/// negative value is then overwritten with 1.0 in the catch.
		/// </summary>
		private void textBoxSingerScale_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				double dScale = System.Convert.ToDouble(textBoxSingerScale.Text);
				textBoxSingerScale.Tag = dScale;
				
				if (dScale <= 0)
				{
					throw new Exception();
				}
			}
			catch
			{
				MessageBox.Show("不正な値です。",
					"エラー",
					MessageBoxButtons.OK,
					MessageBoxIcon.Stop);
				textBoxSingerScale.Tag = 1.0;
				textBoxSingerScale.Text = "1.0";
			}
		}

		/// <summary>
		/// Splits on commas and parses the first two parts; Int32 parsing allows surrounding
		/// spaces, so "10, 20" works. Extra parts are ignored, and fewer than two parts throw and
		/// reset the position to (0, 0).
		/// </summary>
		private void textBoxSingerPosition_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				string[] strPos = textBoxSingerPosition.Text.Split(",".ToCharArray());
				Point pos = new Point(System.Convert.ToInt32(strPos[0]), System.Convert.ToInt32(strPos[1]));
				textBoxSingerPosition.Tag = pos;
			}
			catch
			{
				MessageBox.Show("不正な値です。",
					"エラー",
					MessageBoxButtons.OK,
					MessageBoxIcon.Stop);
				textBoxSingerPosition.Tag = new Point(0, 0);
				textBoxSingerPosition.Text = "0, 0";
			}
		}

		/// <summary>
		/// Ends playback through buttonPlay_Click, which takes its stop branch because the Tag is
		/// true, once the view time is negative or reaches the end time. An unparsable end time
		/// falls back to 1.0.
		/// </summary>
		private void timer_Tick(object sender, EventArgs e)
		{
			double dEndTime;
			try
			{
                dEndTime = System.Convert.ToDouble(textBoxPlayTime.Text);
			}
			catch
			{
				dEndTime = 1.0;
			}
			double dTime = view.GetTime();
			if ((dTime < 0) || (dTime >= dEndTime))
			{
				buttonPlay_Click(sender, e);
				return;
			}
			// Progress is a percentage of the 0..100 track bar, e.g. 2.5 s of 10 s sets it to 25.
			trackBarProgress.Value = (int)(trackBarProgress.Maximum * dTime / dEndTime);
			textBoxNow.Text = dTime.ToString();
			pictureBoxMain.Refresh();
		}

		/// <summary>
		/// Toggles playback using the button's Tag. A WAVE that fails to open is dropped and the
		/// view still plays alone. The start offset comes from textBoxDTime, or 0.0 if it does not
		/// parse.
		/// </summary>
		private void buttonPlay_Click(object sender, EventArgs e)
		{
			if ((buttonPlay.Tag == null) || ((bool)(buttonPlay.Tag) == false))
			{
				if (textBoxWave.Text != "")
				{
                    try
                    {
                        ssmanager = new SingSongManager(textBoxWave.Text);
                        ssmanager.Open();
                        ssmanager.Play();
                    }
                    catch
                    {
                        ssmanager = null;
                    }
				}

				double dDTime;
				try
				{
                    dDTime = System.Convert.ToDouble(textBoxDTime.Text);
				}
				catch
				{
					dDTime = 0.0;
				}
				
				view.Start(dDTime);
				timer.Enabled = true;
				buttonPlay.Text = "停止";
				buttonPlay.Tag = true;
				// Settings are locked while playing so the view is not rebuilt mid-playback.
				tabControlControl.Enabled = false;
			}
			else
			{
                if (ssmanager != null)
                {
                    ssmanager.Stop();
                    ssmanager.Dispose();
                    ssmanager = null;
                }
                view.Stop();
                trackBarProgress.Value = 0;
                timer.Enabled = false;
                buttonPlay.Text = "再生";
                buttonPlay.Tag = false;
                tabControlControl.Enabled = true;
			}
		}

		/// <summary>
		/// Sets the view's start offset and collects end time and output flags before showing the
		/// export dialog modally. The dialog is disposed when it closes.
		/// </summary>
		private void buttonAviOutput_Click(object sender, EventArgs e)
		{
			if (saveFileDialogAvi.ShowDialog() == DialogResult.OK)
			{
				try
				{
                    view.SetDTime(System.Convert.ToDouble(textBoxDTime.Text));
				}
				catch
				{
					view.SetDTime(0.0);
				}

				AviWriteOption option = new AviWriteOption();
				option.AutoResize = checkBoxAviResize.Checked;
				option.Inverse = checkBoxAviInverse.Checked;
				try
				{
                    option.EndTime = System.Convert.ToDouble(textBoxPlayTime.Text);
				}
				catch
				{
					option.EndTime = 1.0;
				}

				using (FormAviOutput form = new FormAviOutput(view, saveFileDialogAvi.FileName, option))
				{
					form.ShowDialog(this);
				}
			}
		}

		private void 終了XToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Close();
		}
		
		/// <summary>
		/// Returns the view clock only while the timer runs, and 0.0 otherwise.
		/// </summary>
		private double GetNowTime()
		{
			if (timer.Enabled == true)
			{
				return view.GetTime();
			}
			else
			{
				return 0.0;
			}
		}
	}
}
