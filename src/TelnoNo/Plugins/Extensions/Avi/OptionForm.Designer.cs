namespace TelnoNo.Plugins.Extensions.Avi
{
    partial class OptionForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用されているすべてのリソースをクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.backgroundWorkerAvi = new System.ComponentModel.BackgroundWorker();
            this.buttonDo = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.textBoxFileName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.groupBoxOptions = new System.Windows.Forms.GroupBox();
            this.buttonCompress = new System.Windows.Forms.Button();
            this.textBoxCompress = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxFPS = new System.Windows.Forms.ComboBox();
            this.groupBoxRange = new System.Windows.Forms.GroupBox();
            this.textBoxEnd = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxStart = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBoxOther = new System.Windows.Forms.GroupBox();
            this.checkBoxAddSound = new System.Windows.Forms.CheckBox();
            this.checkBoxUpDownReverse = new System.Windows.Forms.CheckBox();
            this.checkBoxOutputRGBA = new System.Windows.Forms.CheckBox();
            this.groupBoxOptions.SuspendLayout();
            this.groupBoxRange.SuspendLayout();
            this.groupBoxOther.SuspendLayout();
            this.SuspendLayout();
            // 
            // backgroundWorkerAvi
            // 
            this.backgroundWorkerAvi.WorkerSupportsCancellation = true;
            this.backgroundWorkerAvi.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerAvi_DoWork);
            // 
            // buttonDo
            // 
            this.buttonDo.Location = new System.Drawing.Point(198, 292);
            this.buttonDo.Name = "buttonDo";
            this.buttonDo.Size = new System.Drawing.Size(75, 23);
            this.buttonDo.TabIndex = 1;
            this.buttonDo.Text = "開始";
            this.buttonDo.UseVisualStyleBackColor = true;
            this.buttonDo.Click += new System.EventHandler(this.buttonDo_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(276, 292);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // textBoxFileName
            // 
            this.textBoxFileName.Location = new System.Drawing.Point(12, 24);
            this.textBoxFileName.Name = "textBoxFileName";
            this.textBoxFileName.Size = new System.Drawing.Size(261, 19);
            this.textBoxFileName.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 12);
            this.label1.TabIndex = 6;
            this.label1.Text = "ファイル名";
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Location = new System.Drawing.Point(279, 22);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(75, 23);
            this.buttonBrowse.TabIndex = 7;
            this.buttonBrowse.Text = "参照";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.Filter = "AVIファイル(*.avi)|*.avi|すべてのファイル(*.*)|*.*";
            // 
            // groupBoxOptions
            // 
            this.groupBoxOptions.Controls.Add(this.buttonCompress);
            this.groupBoxOptions.Controls.Add(this.textBoxCompress);
            this.groupBoxOptions.Controls.Add(this.label3);
            this.groupBoxOptions.Controls.Add(this.label2);
            this.groupBoxOptions.Controls.Add(this.comboBoxFPS);
            this.groupBoxOptions.Location = new System.Drawing.Point(14, 51);
            this.groupBoxOptions.Name = "groupBoxOptions";
            this.groupBoxOptions.Size = new System.Drawing.Size(340, 73);
            this.groupBoxOptions.TabIndex = 8;
            this.groupBoxOptions.TabStop = false;
            this.groupBoxOptions.Text = "基本設定";
            // 
            // buttonCompress
            // 
            this.buttonCompress.Location = new System.Drawing.Point(265, 18);
            this.buttonCompress.Name = "buttonCompress";
            this.buttonCompress.Size = new System.Drawing.Size(69, 23);
            this.buttonCompress.TabIndex = 14;
            this.buttonCompress.Text = "変更";
            this.buttonCompress.UseVisualStyleBackColor = true;
            this.buttonCompress.Click += new System.EventHandler(this.buttonCompress_Click);
            // 
            // textBoxCompress
            // 
            this.textBoxCompress.Location = new System.Drawing.Point(39, 20);
            this.textBoxCompress.Name = "textBoxCompress";
            this.textBoxCompress.ReadOnly = true;
            this.textBoxCompress.Size = new System.Drawing.Size(220, 19);
            this.textBoxCompress.TabIndex = 13;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 23);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 12;
            this.label3.Text = "圧縮";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(26, 12);
            this.label2.TabIndex = 11;
            this.label2.Text = "FPS";
            // 
            // comboBoxFPS
            // 
            this.comboBoxFPS.FormattingEnabled = true;
            this.comboBoxFPS.Items.AddRange(new object[] {
            "30",
            "29.97",
            "24",
            "12"});
            this.comboBoxFPS.Location = new System.Drawing.Point(38, 43);
            this.comboBoxFPS.Name = "comboBoxFPS";
            this.comboBoxFPS.Size = new System.Drawing.Size(141, 20);
            this.comboBoxFPS.TabIndex = 10;
            this.comboBoxFPS.Text = "24";
            // 
            // groupBoxRange
            // 
            this.groupBoxRange.Controls.Add(this.textBoxEnd);
            this.groupBoxRange.Controls.Add(this.label6);
            this.groupBoxRange.Controls.Add(this.label7);
            this.groupBoxRange.Controls.Add(this.textBoxStart);
            this.groupBoxRange.Controls.Add(this.label5);
            this.groupBoxRange.Controls.Add(this.label4);
            this.groupBoxRange.Location = new System.Drawing.Point(14, 130);
            this.groupBoxRange.Name = "groupBoxRange";
            this.groupBoxRange.Size = new System.Drawing.Size(337, 62);
            this.groupBoxRange.TabIndex = 9;
            this.groupBoxRange.TabStop = false;
            this.groupBoxRange.Text = "範囲";
            // 
            // textBoxEnd
            // 
            this.textBoxEnd.Location = new System.Drawing.Point(164, 30);
            this.textBoxEnd.Name = "textBoxEnd";
            this.textBoxEnd.Size = new System.Drawing.Size(100, 19);
            this.textBoxEnd.TabIndex = 5;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(270, 37);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(25, 12);
            this.label6.TabIndex = 4;
            this.label6.Text = "sec.";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(161, 15);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 12);
            this.label7.TabIndex = 3;
            this.label7.Text = "終了";
            // 
            // textBoxStart
            // 
            this.textBoxStart.Location = new System.Drawing.Point(17, 30);
            this.textBoxStart.Name = "textBoxStart";
            this.textBoxStart.Size = new System.Drawing.Size(100, 19);
            this.textBoxStart.TabIndex = 2;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(123, 37);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(25, 12);
            this.label5.TabIndex = 1;
            this.label5.Text = "sec.";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(14, 15);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "開始";
            // 
            // groupBoxOther
            // 
            this.groupBoxOther.Controls.Add(this.checkBoxOutputRGBA);
            this.groupBoxOther.Controls.Add(this.checkBoxAddSound);
            this.groupBoxOther.Controls.Add(this.checkBoxUpDownReverse);
            this.groupBoxOther.Location = new System.Drawing.Point(14, 198);
            this.groupBoxOther.Name = "groupBoxOther";
            this.groupBoxOther.Size = new System.Drawing.Size(337, 88);
            this.groupBoxOther.TabIndex = 11;
            this.groupBoxOther.TabStop = false;
            this.groupBoxOther.Text = "その他";
            // 
            // checkBoxAddSound
            // 
            this.checkBoxAddSound.AutoSize = true;
            this.checkBoxAddSound.Location = new System.Drawing.Point(16, 40);
            this.checkBoxAddSound.Name = "checkBoxAddSound";
            this.checkBoxAddSound.Size = new System.Drawing.Size(248, 16);
            this.checkBoxAddSound.TabIndex = 12;
            this.checkBoxAddSound.Text = "音声を追加する（開始時間が0にセットされます）";
            this.checkBoxAddSound.UseVisualStyleBackColor = true;
            // 
            // checkBoxUpDownReverse
            // 
            this.checkBoxUpDownReverse.AutoSize = true;
            this.checkBoxUpDownReverse.Location = new System.Drawing.Point(16, 18);
            this.checkBoxUpDownReverse.Name = "checkBoxUpDownReverse";
            this.checkBoxUpDownReverse.Size = new System.Drawing.Size(108, 16);
            this.checkBoxUpDownReverse.TabIndex = 11;
            this.checkBoxUpDownReverse.Text = "上下を反転させる";
            this.checkBoxUpDownReverse.UseVisualStyleBackColor = true;
            // 
            // checkBoxOutputRGBA
            // 
            this.checkBoxOutputRGBA.AutoSize = true;
            this.checkBoxOutputRGBA.Location = new System.Drawing.Point(17, 62);
            this.checkBoxOutputRGBA.Name = "checkBoxOutputRGBA";
            this.checkBoxOutputRGBA.Size = new System.Drawing.Size(109, 16);
            this.checkBoxOutputRGBA.TabIndex = 13;
            this.checkBoxOutputRGBA.Text = "RGBAで出力する";
            this.checkBoxOutputRGBA.UseVisualStyleBackColor = true;
            // 
            // OptionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(363, 320);
            this.Controls.Add(this.groupBoxOther);
            this.Controls.Add(this.groupBoxRange);
            this.Controls.Add(this.groupBoxOptions);
            this.Controls.Add(this.buttonBrowse);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxFileName);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonDo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "OptionForm";
            this.Text = "AVI出力";
            this.groupBoxOptions.ResumeLayout(false);
            this.groupBoxOptions.PerformLayout();
            this.groupBoxRange.ResumeLayout(false);
            this.groupBoxRange.PerformLayout();
            this.groupBoxOther.ResumeLayout(false);
            this.groupBoxOther.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.BackgroundWorker backgroundWorkerAvi;
        private System.Windows.Forms.Button buttonDo;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.TextBox textBoxFileName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonBrowse;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.GroupBox groupBoxOptions;
        private System.Windows.Forms.ComboBox comboBoxFPS;
        private System.Windows.Forms.Button buttonCompress;
        private System.Windows.Forms.TextBox textBoxCompress;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBoxRange;
        private System.Windows.Forms.TextBox textBoxEnd;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBoxStart;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBoxOther;
        private System.Windows.Forms.CheckBox checkBoxAddSound;
        private System.Windows.Forms.CheckBox checkBoxUpDownReverse;
        private System.Windows.Forms.CheckBox checkBoxOutputRGBA;
    }
}
