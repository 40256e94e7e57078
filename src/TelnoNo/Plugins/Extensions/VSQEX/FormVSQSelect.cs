/*
 * Collects everything needed to import one VSQ track. The caller sets TableName, may pass a path
 * through SetFileName, shows the dialog, and reads VSQ, Track, TableName and the two option flags
 * once ShowDialog returns OK. Analyze parses the path into a VSQ, fills the track list and unlocks
 * the track group; selecting a track unlocks OK. The name box keeps its initial value in Tag, so a
 * path can rename the table only while the user has not edited the name. FormAnalyzeResult builds
 * its two tabs per track from an already parsed VSQ in its constructor and is only shown from this
 * dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.IO;
using TelnoNo.Plugins.Extensions.VSQEX.Analyzer;
using TelnoNo.Managers;

namespace TelnoNo.Plugins.Extensions.VSQEX
{
    /// <summary>
    /// Dialog that loads a VSQ file, lists its tracks and collects the import options; OK is
    /// enabled only once a track is selected.
    /// </summary>
    internal class FormVSQSelect : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxVSQFile;
        private System.Windows.Forms.Button buttonBrowse;
        private System.Windows.Forms.GroupBox groupBoxTrack;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.OpenFileDialog openFileDialogVSQ;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBoxTracks;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonShowResult;
        private System.Windows.Forms.TextBox textBoxTrackNum;
        private System.Windows.Forms.Button buttonAnalyze;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkBoxCorrect;
        private System.Windows.Forms.CheckBox checkBoxNotReadText;

        /// <summary>
        /// Read by the VSQ property and passed to the result viewer; typing or browsing a new path
        /// does not clear it, so until Analyze runs again it and the track list can still describe
        /// an earlier file.
        /// </summary>
        private VSQ vsq = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The track group and OK start disabled, and the no-text option starts checked; OK carries
        /// DialogResult.OK, so clicking it closes the modal dialog with that result without a click
        /// handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxVSQFile = new System.Windows.Forms.TextBox();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.groupBoxTrack = new System.Windows.Forms.GroupBox();
            this.comboBoxTracks = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonShowResult = new System.Windows.Forms.Button();
            this.textBoxTrackNum = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.openFileDialogVSQ = new System.Windows.Forms.OpenFileDialog();
            this.buttonAnalyze = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBoxCorrect = new System.Windows.Forms.CheckBox();
            this.checkBoxNotReadText = new System.Windows.Forms.CheckBox();
            this.groupBoxTrack.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 37);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "VSQファイル";
            // 
            // textBoxVSQFile
            // 
            this.textBoxVSQFile.Location = new System.Drawing.Point(73, 37);
            this.textBoxVSQFile.Name = "textBoxVSQFile";
            this.textBoxVSQFile.Size = new System.Drawing.Size(170, 19);
            this.textBoxVSQFile.TabIndex = 1;
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Location = new System.Drawing.Point(249, 37);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(75, 23);
            this.buttonBrowse.TabIndex = 2;
            this.buttonBrowse.Text = "参照...";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // groupBoxTrack
            // 
            this.groupBoxTrack.Controls.Add(this.comboBoxTracks);
            this.groupBoxTrack.Controls.Add(this.label3);
            this.groupBoxTrack.Controls.Add(this.buttonShowResult);
            this.groupBoxTrack.Controls.Add(this.textBoxTrackNum);
            this.groupBoxTrack.Controls.Add(this.label2);
            this.groupBoxTrack.Enabled = false;
            this.groupBoxTrack.Location = new System.Drawing.Point(7, 66);
            this.groupBoxTrack.Name = "groupBoxTrack";
            this.groupBoxTrack.Size = new System.Drawing.Size(398, 68);
            this.groupBoxTrack.TabIndex = 4;
            this.groupBoxTrack.TabStop = false;
            this.groupBoxTrack.Text = "トラック";
            // 
            // comboBoxTracks
            // 
            this.comboBoxTracks.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTracks.FormattingEnabled = true;
            this.comboBoxTracks.Location = new System.Drawing.Point(187, 20);
            this.comboBoxTracks.Name = "comboBoxTracks";
            this.comboBoxTracks.Size = new System.Drawing.Size(192, 20);
            this.comboBoxTracks.TabIndex = 4;
            this.comboBoxTracks.SelectedIndexChanged += new System.EventHandler(this.comboBoxTracks_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(121, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 12);
            this.label3.TabIndex = 3;
            this.label3.Text = "対象トラック";
            // 
            // buttonShowResult
            // 
            this.buttonShowResult.Location = new System.Drawing.Point(18, 42);
            this.buttonShowResult.Name = "buttonShowResult";
            this.buttonShowResult.Size = new System.Drawing.Size(103, 20);
            this.buttonShowResult.TabIndex = 2;
            this.buttonShowResult.Text = "結果を見る";
            this.buttonShowResult.UseVisualStyleBackColor = true;
            this.buttonShowResult.Click += new System.EventHandler(this.buttonShowResult_Click);
            // 
            // textBoxTrackNum
            // 
            this.textBoxTrackNum.Location = new System.Drawing.Point(66, 21);
            this.textBoxTrackNum.Name = "textBoxTrackNum";
            this.textBoxTrackNum.ReadOnly = true;
            this.textBoxTrackNum.Size = new System.Drawing.Size(49, 19);
            this.textBoxTrackNum.TabIndex = 1;
            this.textBoxTrackNum.Text = "-";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(50, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "トラック数:";
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Enabled = false;
            this.buttonOK.Location = new System.Drawing.Point(249, 214);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 5;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(330, 214);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // openFileDialogVSQ
            // 
            this.openFileDialogVSQ.Filter = "VSQファイル(*.vsq)|*.vsq|すべてのファイル(*.*)|*.*";
            // 
            // buttonAnalyze
            // 
            this.buttonAnalyze.Location = new System.Drawing.Point(330, 37);
            this.buttonAnalyze.Name = "buttonAnalyze";
            this.buttonAnalyze.Size = new System.Drawing.Size(75, 23);
            this.buttonAnalyze.TabIndex = 3;
            this.buttonAnalyze.Text = "解析";
            this.buttonAnalyze.UseVisualStyleBackColor = true;
            this.buttonAnalyze.Click += new System.EventHandler(this.buttonAnalyze_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(38, 12);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 12);
            this.label4.TabIndex = 7;
            this.label4.Text = "名前";
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(73, 12);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(332, 19);
            this.textBoxName.TabIndex = 8;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBoxCorrect);
            this.groupBox1.Controls.Add(this.checkBoxNotReadText);
            this.groupBox1.Location = new System.Drawing.Point(7, 140);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(398, 68);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "オプション";
            // 
            // checkBoxCorrect
            // 
            this.checkBoxCorrect.AutoSize = true;
            this.checkBoxCorrect.Location = new System.Drawing.Point(5, 40);
            this.checkBoxCorrect.Name = "checkBoxCorrect";
            this.checkBoxCorrect.Size = new System.Drawing.Size(166, 16);
            this.checkBoxCorrect.TabIndex = 1;
            this.checkBoxCorrect.Text = "テキストを元に閉口補正を行う";
            this.checkBoxCorrect.UseVisualStyleBackColor = true;
            // 
            // checkBoxNotReadText
            // 
            this.checkBoxNotReadText.AutoSize = true;
            this.checkBoxNotReadText.Checked = true;
            this.checkBoxNotReadText.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxNotReadText.Location = new System.Drawing.Point(6, 18);
            this.checkBoxNotReadText.Name = "checkBoxNotReadText";
            this.checkBoxNotReadText.Size = new System.Drawing.Size(157, 16);
            this.checkBoxNotReadText.TabIndex = 0;
            this.checkBoxNotReadText.Text = "テキスト情報を読み込まない";
            this.checkBoxNotReadText.UseVisualStyleBackColor = true;
            // 
            // FormVSQSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(414, 246);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.buttonAnalyze);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupBoxTrack);
            this.Controls.Add(this.buttonBrowse);
            this.Controls.Add(this.textBoxVSQFile);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormVSQSelect";
            this.Text = "VSQファイル";
            this.groupBoxTrack.ResumeLayout(false);
            this.groupBoxTrack.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public FormVSQSelect()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Replaces the table name with one derived from the file only while the name still equals
        /// the value set through TableName, so a name the user typed is kept.
        /// </summary>
        public void SetFileName(string _filename)
        {
            // Only the path box is filled here; nothing is parsed until Analyze is pressed.
            textBoxVSQFile.Text = _filename;
            // Example: TableName was set to "A" and untouched, so Tag and Text both hold "A" and
            // "song.vsq" replaces the name with GetNewName("song"). Tag still holds "A", so a
            // later file keeps that derived name unless it happens to equal "A".
            if ((textBoxName.Tag is string) && ((string)textBoxName.Tag == textBoxName.Text))
                textBoxName.Text = ApplicationManager.GetInstance().TimeTableManager.GetNewName(System.IO.Path.GetFileNameWithoutExtension(_filename));
        }

        private void buttonBrowse_Click(object _sender, EventArgs e)
        {
            // Cancelling the file dialog leaves the path and name unchanged.
            if (openFileDialogVSQ.ShowDialog() == DialogResult.OK)
                SetFileName(openFileDialogVSQ.FileName);
        }

        /// <summary>
        /// Parses the file in the text box; on failure the previous analysis, track list and
        /// selection are left unchanged.
        /// </summary>
        private void buttonAnalyze_Click(object _sender, EventArgs e)
        {
            VSQ reader = null;
            try
            {
                // The path constructor throws when Load returns false, and Load itself turns open
                // and read errors into false, so every parse failure reaches the catch below.
                reader = new VSQ(textBoxVSQFile.Text);
            }
            catch
            {
                MessageBox.Show("VSQファイルが読み込めませんでした。", "エラー",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The analysed file is stored only after a successful parse, so VSQ is null until
            // Analyze succeeds at least once.
            vsq = reader;
            textBoxTrackNum.Text = reader.Tracks.Count.ToString();
            // Cleared first so tracks from a previously analysed file are not mixed in.
            comboBoxTracks.Items.Clear();

            foreach (Track track in reader.Tracks)
            {
                // The combo box shows each Track through its ToString, "id - name"; IDs start at 1
                // because chunk 0 is consumed as tempo data.
                comboBoxTracks.Items.Add(track);
            }

            // The track group stays disabled when the file has no tracks beyond the first, because
            // the first track chunk is read as tempo data and never listed.
            groupBoxTrack.Enabled = false;
            if (comboBoxTracks.Items.Count > 0)
            {
                // Choosing the first track raises SelectedIndexChanged, which enables OK.
                comboBoxTracks.SelectedIndex = 0;
                groupBoxTrack.Enabled = true;
            }
        }

        public VSQ VSQ
        {
            get
            {
                return vsq;
            }
        }

        private void comboBoxTracks_SelectedIndexChanged(object _sender, EventArgs e)
        {
            // With a drop-down list the selection can only come from the list, so any selected
            // item here is a Track.
            buttonOK.Enabled = (comboBoxTracks.SelectedItem != null);
        }

        private void buttonShowResult_Click(object _sender, EventArgs e)
        {
            // The button sits in the track group, which is enabled only after an analysis that
            // found tracks, so this check guards a state the UI normally prevents.
            if (vsq != null)
            {
                // The using block disposes the viewer once its modal loop ends.
                using (FormAnalyzeResult fm = new FormAnalyzeResult(vsq))
                {
                    fm.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Null when no track is chosen; the caller treats null as nothing to import.
        /// </summary>
        public Track Track
        {
            get
            {
                if (comboBoxTracks.SelectedItem == null)
                    return null;
                // The as cast yields null for anything that is not a Track; only Track objects are
                // ever added to the list.
                return comboBoxTracks.SelectedItem as Track;
            }
        }

        public string TableName
        {
            get
            {
                return textBoxName.Text;
            }
            // The value is also kept in Tag so SetFileName can tell whether the user has edited
            // the name since.
            set
            {
                textBoxName.Text = value;
                textBoxName.Tag = value;
            }
        }

        /// <summary>
        /// Passes straight through to the checkbox; the value is read by the caller after the
        /// dialog closes.
        /// </summary>
        public bool NotReadText
        {
            get
            {
                return checkBoxNotReadText.Checked;
            }
            set
            {
                checkBoxNotReadText.Checked = value;
            }
        }

        /// <summary>
        /// Also a plain pass-through, to the second option checkbox, which starts unchecked.
        /// </summary>
        public bool CorrectCloseMouth
        {
            get
            {
                return checkBoxCorrect.Checked;
            }
            set
            {
                checkBoxCorrect.Checked = value;
            }
        }
    }

    /// <summary>
    /// Read-only viewer with two tabs per track: the raw event text and each note's start time,
    /// length in seconds, lyric and phonemes.
    /// </summary>
    internal class FormAnalyzeResult : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.TabControl tabControlTracks;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panelBottom = new System.Windows.Forms.Panel();
            this.buttonClose = new System.Windows.Forms.Button();
            this.tabControlTracks = new System.Windows.Forms.TabControl();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.buttonClose);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 393);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(471, 34);
            this.panelBottom.TabIndex = 0;
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(384, 5);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 0;
            this.buttonClose.Text = "閉じる";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // tabControlTracks
            // 
            this.tabControlTracks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlTracks.Location = new System.Drawing.Point(0, 0);
            this.tabControlTracks.Name = "tabControlTracks";
            this.tabControlTracks.SelectedIndex = 0;
            this.tabControlTracks.Size = new System.Drawing.Size(471, 393);
            this.tabControlTracks.TabIndex = 1;
            // 
            // FormAnalyzeResult
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(471, 427);
            this.Controls.Add(this.tabControlTracks);
            this.Controls.Add(this.panelBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "FormAnalyzeResult";
            this.Text = "解析結果";
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The same VSQ instance the dialog holds, so its tempo-position cache is shared with any
        /// other caller converting times on it.
        /// </summary>
        VSQ reader;

        public FormAnalyzeResult(VSQ _reader)
        {
            reader = _reader;
            // Must run before the loop, since it creates the tab control the pages are added to.
            InitializeComponent();

            foreach (Track track in _reader.Tracks)
            {
                // Track.Name is empty when the track had no name event, so the title is just " -
                // raw".
                TabPage raw = new TabPage(track.Name + " - raw");

                tabControlTracks.TabPages.Add(raw);

                TextBox rawBox = new TextBox();
                raw.Controls.Add(rawBox);
                rawBox.Multiline = true;
                rawBox.Dock = DockStyle.Fill;
                rawBox.ReadOnly = true;
                rawBox.ScrollBars = ScrollBars.Both;
                // Lines are split on bare line feeds, which a multiline TextBox does not break on,
                // so each is widened to CR LF.
                rawBox.Text = track.Body.Replace("\n", "\r\n");

                TabPage analyzed = new TabPage(track.Name + " - analized");
                tabControlTracks.TabPages.Add(analyzed);

                TextBox analyzedBox = new TextBox();
                analyzed.Controls.Add(analyzedBox);
                analyzedBox.Multiline = true;
                analyzedBox.Dock = DockStyle.Fill;
                analyzedBox.ScrollBars = ScrollBars.Both;
                analyzedBox.ReadOnly = true;
                VSQTimeTable timeTable = track.GetTimeTable();
                // One line per time unit is appended; an empty time table leaves the tab blank.
                String text = "";
                foreach (VSQTimeUnit unit in timeTable.GetUnits())
                {
                    // Times are converted in increasing order within a track, which suits the
                    // cached position in ConvertTimeToSecond.
                    double start = reader.ConvertTimeToSecond(unit.Time);
                    double end = reader.ConvertTimeToSecond(unit.Time + unit.Length);
                    // Example at tempo 500000 and 480 ticks per quarter note: a unit at tick 960
                    // with length 480 starts at 1.0 s and ends at 1.5 s, so the line shows 1 sec.
                    // + 0.5 sec.
                    text += string.Format("time {0} sec. + {1} sec. --- \"{2}\" ({3}) \r\n",
                        start.ToString(), (end - start).ToString(), unit.Text, unit.Sound);
                }
                analyzedBox.Text = text;
            }

        }

        private void buttonClose_Click(object _sender, EventArgs e)
        {
            // Closing a modal form ends its ShowDialog call with DialogResult.Cancel; disposal is
            // left to the caller's using block.
            Close();
        }
    }
}
