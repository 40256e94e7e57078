namespace TelnoNo.Plugins.Extensions.TextObject
{
	partial class TextForm
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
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
			this.panel1 = new System.Windows.Forms.Panel();
			this.cboFutiMode = new System.Windows.Forms.ComboBox();
			this.pictureBoxFutiColor = new System.Windows.Forms.PictureBox();
			this.buttonFutiColorChange = new System.Windows.Forms.Button();
			this.pictureBoxColor = new System.Windows.Forms.PictureBox();
			this.buttonColor = new System.Windows.Forms.Button();
			this.buttonFont = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.textBoxBody = new System.Windows.Forms.TextBox();
			this.fontDialog = new System.Windows.Forms.FontDialog();
			this.colorDialog = new System.Windows.Forms.ColorDialog();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxFutiColor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxColor)).BeginInit();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.cboFutiMode);
			this.panel1.Controls.Add(this.pictureBoxFutiColor);
			this.panel1.Controls.Add(this.buttonFutiColorChange);
			this.panel1.Controls.Add(this.pictureBoxColor);
			this.panel1.Controls.Add(this.buttonColor);
			this.panel1.Controls.Add(this.buttonFont);
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 271);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(419, 56);
			this.panel1.TabIndex = 0;
			// 
			// cboFutiMode
			// 
			this.cboFutiMode.DisplayMember = "1";
			this.cboFutiMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFutiMode.FormattingEnabled = true;
			this.cboFutiMode.Items.AddRange(new object[] {
            "縁なし",
            "縁細線",
            "縁ぼかし"});
			this.cboFutiMode.Location = new System.Drawing.Point(12, 33);
			this.cboFutiMode.Name = "cboFutiMode";
			this.cboFutiMode.Size = new System.Drawing.Size(75, 20);
			this.cboFutiMode.TabIndex = 11;
			this.cboFutiMode.ValueMember = "1";
			// 
			// pictureBoxFutiColor
			// 
			this.pictureBoxFutiColor.BackColor = System.Drawing.Color.Black;
			this.pictureBoxFutiColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBoxFutiColor.Location = new System.Drawing.Point(174, 33);
			this.pictureBoxFutiColor.Name = "pictureBoxFutiColor";
			this.pictureBoxFutiColor.Size = new System.Drawing.Size(75, 23);
			this.pictureBoxFutiColor.TabIndex = 10;
			this.pictureBoxFutiColor.TabStop = false;
			// 
			// buttonFutiColorChange
			// 
			this.buttonFutiColorChange.Location = new System.Drawing.Point(93, 33);
			this.buttonFutiColorChange.Name = "buttonFutiColorChange";
			this.buttonFutiColorChange.Size = new System.Drawing.Size(75, 23);
			this.buttonFutiColorChange.TabIndex = 9;
			this.buttonFutiColorChange.Text = "縁色変更";
			this.buttonFutiColorChange.UseVisualStyleBackColor = true;
			this.buttonFutiColorChange.Click += new System.EventHandler(this.buttonFutiColorChange_Click);
			// 
			// pictureBoxColor
			// 
			this.pictureBoxColor.BackColor = System.Drawing.Color.Black;
			this.pictureBoxColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBoxColor.Location = new System.Drawing.Point(174, 6);
			this.pictureBoxColor.Name = "pictureBoxColor";
			this.pictureBoxColor.Size = new System.Drawing.Size(75, 23);
			this.pictureBoxColor.TabIndex = 3;
			this.pictureBoxColor.TabStop = false;
			// 
			// buttonColor
			// 
			this.buttonColor.Location = new System.Drawing.Point(93, 6);
			this.buttonColor.Name = "buttonColor";
			this.buttonColor.Size = new System.Drawing.Size(75, 23);
			this.buttonColor.TabIndex = 2;
			this.buttonColor.Text = "色変更";
			this.buttonColor.UseVisualStyleBackColor = true;
			this.buttonColor.Click += new System.EventHandler(this.buttonColor_Click);
			// 
			// buttonFont
			// 
			this.buttonFont.Location = new System.Drawing.Point(12, 6);
			this.buttonFont.Name = "buttonFont";
			this.buttonFont.Size = new System.Drawing.Size(75, 23);
			this.buttonFont.TabIndex = 1;
			this.buttonFont.Text = "フォント変更";
			this.buttonFont.UseVisualStyleBackColor = true;
			this.buttonFont.Click += new System.EventHandler(this.buttonFont_Click);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.buttonCancel);
			this.panel2.Controls.Add(this.buttonOK);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel2.Location = new System.Drawing.Point(255, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(164, 56);
			this.panel2.TabIndex = 0;
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(86, 30);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Text = "キャンセル";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(5, 30);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 0;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			// 
			// textBoxBody
			// 
			this.textBoxBody.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxBody.Location = new System.Drawing.Point(0, 0);
			this.textBoxBody.Multiline = true;
			this.textBoxBody.Name = "textBoxBody";
			this.textBoxBody.Size = new System.Drawing.Size(419, 271);
			this.textBoxBody.TabIndex = 1;
			// 
			// TextForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(419, 327);
			this.Controls.Add(this.textBoxBody);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "TextForm";
			this.Text = "テキスト";
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxFutiColor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxColor)).EndInit();
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.TextBox textBoxBody;
		private System.Windows.Forms.FontDialog fontDialog;
		private System.Windows.Forms.ColorDialog colorDialog;
		private System.Windows.Forms.Button buttonColor;
		private System.Windows.Forms.Button buttonFont;
		private System.Windows.Forms.PictureBox pictureBoxColor;
		private System.Windows.Forms.PictureBox pictureBoxFutiColor;
		private System.Windows.Forms.Button buttonFutiColorChange;
		private System.Windows.Forms.ComboBox cboFutiMode;
	}
}
