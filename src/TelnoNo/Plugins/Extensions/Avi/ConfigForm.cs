/*
 * Dialog where the user types or browses for a converter program path, read and written through
 * MtrwFileName. OK and Cancel close it with their DialogResult.
 */
using System;
using System.Windows.Forms;

namespace TelnoNo.Plugins.Extensions.Avi
{
	/// <summary>
	/// 設定ダイアログ：MP3 を RIFF WAVE に変換するプログラムを指定する。
	/// </summary>
	internal class ConfigForm : Form
	{
		private Label label1;
		private TextBox textBoxMtrw;
		private Button buttonBrowse;
		private Button buttonOK;
		private Button buttonCancel;
		private OpenFileDialog openFileDialog;

		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.textBoxMtrw = new TextBox();
			this.buttonBrowse = new Button();
			this.buttonOK = new Button();
			this.buttonCancel = new Button();
			this.openFileDialog = new OpenFileDialog();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point( 12, 9 );
			this.label1.Name = "label1";
			this.label1.Text = "MP3 to RIFF WAVE";
			// 
			// textBoxMtrw
			// 
			this.textBoxMtrw.Location = new System.Drawing.Point( 12, 24 );
			this.textBoxMtrw.Name = "textBoxMtrw";
			this.textBoxMtrw.Size = new System.Drawing.Size( 261, 19 );
			this.textBoxMtrw.TabIndex = 0;
			// 
			// buttonBrowse
			// 
			this.buttonBrowse.Location = new System.Drawing.Point( 279, 22 );
			this.buttonBrowse.Name = "buttonBrowse";
			this.buttonBrowse.Size = new System.Drawing.Size( 75, 23 );
			this.buttonBrowse.TabIndex = 1;
			this.buttonBrowse.Text = "参照";
			this.buttonBrowse.Click += new EventHandler( this.buttonBrowse_Click );
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point( 198, 55 );
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size( 75, 23 );
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "OK";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point( 279, 55 );
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size( 75, 23 );
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "キャンセル";
			// 
			// openFileDialog
			// 
			this.openFileDialog.Filter = "プログラム(*.exe)|*.exe|すべてのファイル(*.*)|*.*";
			// 
			// ConfigForm
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 366, 90 );
			this.Controls.Add( this.label1 );
			this.Controls.Add( this.textBoxMtrw );
			this.Controls.Add( this.buttonBrowse );
			this.Controls.Add( this.buttonOK );
			this.Controls.Add( this.buttonCancel );
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Name = "ConfigForm";
			this.Text = "AVI出力の設定";
			this.ResumeLayout( false );
			this.PerformLayout();
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ConfigForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 変換プログラムのファイルパス
		/// </summary>
		public string MtrwFileName
		{
			get { return this.textBoxMtrw.Text; }
			set { this.textBoxMtrw.Text = value; }
		}

		private void buttonBrowse_Click( object sender, EventArgs e )
		{
			// Browsing starts at the current text, and a cancelled browse leaves the text
			// unchanged.
			this.openFileDialog.FileName = this.textBoxMtrw.Text;
			if ( this.openFileDialog.ShowDialog() != DialogResult.OK ) return;
			this.textBoxMtrw.Text = this.openFileDialog.FileName;
		}
	}
}
