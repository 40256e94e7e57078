namespace TelnoNo.Plugins.Extensions.VSQ
{
	partial class FormVSQSelect
	{
		private System.ComponentModel.IContainer components = null;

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
			this.checkBoxSymbolEQText = new System.Windows.Forms.CheckBox();
			this.label5 = new System.Windows.Forms.Label();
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
			this.buttonOK.Location = new System.Drawing.Point(249, 189);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 5;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(330, 189);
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
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.checkBoxSymbolEQText);
			this.groupBox1.Location = new System.Drawing.Point(7, 140);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(398, 43);
			this.groupBox1.TabIndex = 9;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "オプション";
			// 
			// checkBoxSymbolEQText
			// 
			this.checkBoxSymbolEQText.AutoSize = true;
			this.checkBoxSymbolEQText.Location = new System.Drawing.Point(12, 18);
			this.checkBoxSymbolEQText.Name = "checkBoxSymbolEQText";
			this.checkBoxSymbolEQText.Size = new System.Drawing.Size(159, 16);
			this.checkBoxSymbolEQText.TabIndex = 0;
			this.checkBoxSymbolEQText.Text = "テキスト情報をシンボルとする";
			this.checkBoxSymbolEQText.UseVisualStyleBackColor = true;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(232, 22);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(147, 12);
			this.label5.TabIndex = 1;
			this.label5.Text = "※通常は選択しないでください";
			// 
			// FormVSQSelect
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(414, 220);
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
		private System.Windows.Forms.CheckBox checkBoxSymbolEQText;
		private System.Windows.Forms.Label label5;
	}
}
