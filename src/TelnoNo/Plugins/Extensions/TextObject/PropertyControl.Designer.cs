namespace TelnoNo.Plugins.Extensions.TextObject
{
	partial class PropertyControl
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

		#region コンポーネント デザイナで生成されたコード

		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.panelFont = new System.Windows.Forms.Panel();
			this.cboFutiMode = new System.Windows.Forms.ComboBox();
			this.pictureBoxFutiColor = new System.Windows.Forms.PictureBox();
			this.buttonFutiColorChange = new System.Windows.Forms.Button();
			this.pictureBoxColor = new System.Windows.Forms.PictureBox();
			this.buttonColorChange = new System.Windows.Forms.Button();
			this.buttonFontChange = new System.Windows.Forms.Button();
			this.labelFont = new System.Windows.Forms.Label();
			this.textBoxBody = new System.Windows.Forms.TextBox();
			this.panelTextMenu = new System.Windows.Forms.Panel();
			this.panelTextMenuRight = new System.Windows.Forms.Panel();
			this.buttonUndo = new System.Windows.Forms.Button();
			this.buttonApply = new System.Windows.Forms.Button();
			this.colorDialog = new System.Windows.Forms.ColorDialog();
			this.fontDialog = new System.Windows.Forms.FontDialog();
			this.panelFont.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxFutiColor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxColor)).BeginInit();
			this.panelTextMenu.SuspendLayout();
			this.panelTextMenuRight.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelFont
			// 
			this.panelFont.Controls.Add(this.cboFutiMode);
			this.panelFont.Controls.Add(this.pictureBoxFutiColor);
			this.panelFont.Controls.Add(this.buttonFutiColorChange);
			this.panelFont.Controls.Add(this.pictureBoxColor);
			this.panelFont.Controls.Add(this.buttonColorChange);
			this.panelFont.Controls.Add(this.buttonFontChange);
			this.panelFont.Controls.Add(this.labelFont);
			this.panelFont.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelFont.Location = new System.Drawing.Point(0, 0);
			this.panelFont.Name = "panelFont";
			this.panelFont.Size = new System.Drawing.Size(225, 75);
			this.panelFont.TabIndex = 0;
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
			this.cboFutiMode.Location = new System.Drawing.Point(14, 52);
			this.cboFutiMode.Name = "cboFutiMode";
			this.cboFutiMode.Size = new System.Drawing.Size(75, 20);
			this.cboFutiMode.TabIndex = 8;
			this.cboFutiMode.ValueMember = "1";
			this.cboFutiMode.SelectedIndexChanged += new System.EventHandler(this.cboFutiMode_SelectedIndexChanged);
			// 
			// pictureBoxFutiColor
			// 
			this.pictureBoxFutiColor.BackColor = System.Drawing.Color.Black;
			this.pictureBoxFutiColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBoxFutiColor.Location = new System.Drawing.Point(164, 51);
			this.pictureBoxFutiColor.Name = "pictureBoxFutiColor";
			this.pictureBoxFutiColor.Size = new System.Drawing.Size(23, 23);
			this.pictureBoxFutiColor.TabIndex = 7;
			this.pictureBoxFutiColor.TabStop = false;
			// 
			// buttonFutiColorChange
			// 
			this.buttonFutiColorChange.Location = new System.Drawing.Point(95, 51);
			this.buttonFutiColorChange.Name = "buttonFutiColorChange";
			this.buttonFutiColorChange.Size = new System.Drawing.Size(63, 23);
			this.buttonFutiColorChange.TabIndex = 6;
			this.buttonFutiColorChange.Text = "縁色変更";
			this.buttonFutiColorChange.UseVisualStyleBackColor = true;
			this.buttonFutiColorChange.Click += new System.EventHandler(this.buttonColorFutiChange_Click);
			// 
			// pictureBoxColor
			// 
			this.pictureBoxColor.BackColor = System.Drawing.Color.Black;
			this.pictureBoxColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBoxColor.Location = new System.Drawing.Point(164, 24);
			this.pictureBoxColor.Name = "pictureBoxColor";
			this.pictureBoxColor.Size = new System.Drawing.Size(23, 23);
			this.pictureBoxColor.TabIndex = 4;
			this.pictureBoxColor.TabStop = false;
			// 
			// buttonColorChange
			// 
			this.buttonColorChange.Location = new System.Drawing.Point(95, 24);
			this.buttonColorChange.Name = "buttonColorChange";
			this.buttonColorChange.Size = new System.Drawing.Size(63, 23);
			this.buttonColorChange.TabIndex = 2;
			this.buttonColorChange.Text = "色変更";
			this.buttonColorChange.UseVisualStyleBackColor = true;
			this.buttonColorChange.Click += new System.EventHandler(this.buttonColorChange_Click);
			// 
			// buttonFontChange
			// 
			this.buttonFontChange.Location = new System.Drawing.Point(14, 24);
			this.buttonFontChange.Name = "buttonFontChange";
			this.buttonFontChange.Size = new System.Drawing.Size(75, 23);
			this.buttonFontChange.TabIndex = 1;
			this.buttonFontChange.Text = "フォント変更";
			this.buttonFontChange.UseVisualStyleBackColor = true;
			this.buttonFontChange.Click += new System.EventHandler(this.buttonFontChange_Click);
			// 
			// labelFont
			// 
			this.labelFont.AutoSize = true;
			this.labelFont.Location = new System.Drawing.Point(12, 9);
			this.labelFont.Name = "labelFont";
			this.labelFont.Size = new System.Drawing.Size(25, 12);
			this.labelFont.TabIndex = 0;
			this.labelFont.Text = "font";
			// 
			// textBoxBody
			// 
			this.textBoxBody.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxBody.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxBody.Location = new System.Drawing.Point(0, 75);
			this.textBoxBody.Multiline = true;
			this.textBoxBody.Name = "textBoxBody";
			this.textBoxBody.Size = new System.Drawing.Size(225, 532);
			this.textBoxBody.TabIndex = 3;
			// 
			// panelTextMenu
			// 
			this.panelTextMenu.Controls.Add(this.panelTextMenuRight);
			this.panelTextMenu.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelTextMenu.Location = new System.Drawing.Point(0, 575);
			this.panelTextMenu.Name = "panelTextMenu";
			this.panelTextMenu.Size = new System.Drawing.Size(225, 32);
			this.panelTextMenu.TabIndex = 4;
			// 
			// panelTextMenuRight
			// 
			this.panelTextMenuRight.Controls.Add(this.buttonUndo);
			this.panelTextMenuRight.Controls.Add(this.buttonApply);
			this.panelTextMenuRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelTextMenuRight.Location = new System.Drawing.Point(61, 0);
			this.panelTextMenuRight.Name = "panelTextMenuRight";
			this.panelTextMenuRight.Size = new System.Drawing.Size(164, 32);
			this.panelTextMenuRight.TabIndex = 0;
			// 
			// buttonUndo
			// 
			this.buttonUndo.Location = new System.Drawing.Point(84, 3);
			this.buttonUndo.Name = "buttonUndo";
			this.buttonUndo.Size = new System.Drawing.Size(75, 23);
			this.buttonUndo.TabIndex = 1;
			this.buttonUndo.Text = "戻す";
			this.buttonUndo.UseVisualStyleBackColor = true;
			this.buttonUndo.Click += new System.EventHandler(this.buttonUndo_Click);
			// 
			// buttonApply
			// 
			this.buttonApply.Location = new System.Drawing.Point(3, 3);
			this.buttonApply.Name = "buttonApply";
			this.buttonApply.Size = new System.Drawing.Size(75, 23);
			this.buttonApply.TabIndex = 0;
			this.buttonApply.Text = "適用";
			this.buttonApply.UseVisualStyleBackColor = true;
			this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
			// 
			// PropertyControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelTextMenu);
			this.Controls.Add(this.textBoxBody);
			this.Controls.Add(this.panelFont);
			this.Name = "PropertyControl";
			this.Size = new System.Drawing.Size(225, 607);
			this.panelFont.ResumeLayout(false);
			this.panelFont.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxFutiColor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxColor)).EndInit();
			this.panelTextMenu.ResumeLayout(false);
			this.panelTextMenuRight.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Panel panelFont;
		private System.Windows.Forms.Button buttonFontChange;
		private System.Windows.Forms.Label labelFont;
		private System.Windows.Forms.Button buttonColorChange;
		private System.Windows.Forms.PictureBox pictureBoxColor;
		private System.Windows.Forms.TextBox textBoxBody;
		private System.Windows.Forms.Panel panelTextMenu;
		private System.Windows.Forms.Panel panelTextMenuRight;
		private System.Windows.Forms.Button buttonUndo;
		private System.Windows.Forms.Button buttonApply;
		private System.Windows.Forms.ColorDialog colorDialog;
		private System.Windows.Forms.FontDialog fontDialog;
		private System.Windows.Forms.PictureBox pictureBoxFutiColor;
		private System.Windows.Forms.Button buttonFutiColorChange;
		private System.Windows.Forms.ComboBox cboFutiMode;
	}
}
