using System.Windows.Forms;

namespace TelnoNo.RsiEditor
{
	partial class frmRsiEditor
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		private void InitializeComponent()
		{
			this.menuStrip1 = new MenuStrip();
			this.menuFile = new ToolStripMenuItem("ファイル(&F)");
			this.tableFields = new TableLayoutPanel();
			this.openFileDialogRsi = new OpenFileDialog();
			this.saveFileDialogRsi = new SaveFileDialog();
			this.openFileDialogImage = new OpenFileDialog();
			this.menuStrip1.SuspendLayout();
			this.tableFields.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuFile.DropDownItems.Add("開く(&O)...", null, this.menuOpen_Click);
			this.menuFile.DropDownItems.Add("上書き保存(&S)", null, this.menuSave_Click);
			this.menuFile.DropDownItems.Add("名前を付けて保存(&A)...", null, this.menuSaveAs_Click);
			this.menuFile.DropDownItems.Add("終了(&X)", null, this.menuExit_Click);
			this.menuStrip1.Items.Add(this.menuFile);
			// 
			// tableFields：項目名｜名前（追加目・追加口のみ）｜値・画像パス｜参照
			// 
			this.tableFields.AutoScroll = true;
			this.tableFields.ColumnCount = 4;
			this.tableFields.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			this.tableFields.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120F));
			this.tableFields.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableFields.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			this.tableFields.Dock = DockStyle.Fill;
			string[] labels = { "タイトル", "幅", "高さ", "素体", "目（通常）", "目（薄目）", "目（閉目）",
				"口（あ）", "口（い）", "口（う）", "口（え）", "口（お）", "口（ん）", "口（ぉ）", "口（ああ）" };
			for (int i = 0; i < labels.Length; i++)
				this.textFields[i] = AddRow(labels[i], null, i >= 3);
			this.tableFields.Controls.Add(new Label { Text = "名前", AutoSize = true }, 1, this.tableFields.RowCount);
			this.tableFields.Controls.Add(new Label { Text = "画像", AutoSize = true }, 2, this.tableFields.RowCount++);
			for (int i = 0; i < RsiManager.MC_EYEADDMAX; i++)
				this.textEyeAdds[i] = AddRow("追加目" + (i + 1), this.textEyeAddNames[i] = new TextBox(), true);
			for (int i = 0; i < RsiManager.MC_MOUTHADDMAX; i++)
				this.textMouthAdds[i] = AddRow("追加口" + (i + 1), this.textMouthAddNames[i] = new TextBox(), true);
			// 
			// ダイアログ
			// 
			this.openFileDialogRsi.Filter = "設定ファイル(config.xml)|config.xml|XMLファイル(*.xml)|*.xml|すべてのファイル(*.*)|*.*";
			this.saveFileDialogRsi.Filter = this.openFileDialogRsi.Filter;
			this.saveFileDialogRsi.FileName = "config.xml";
			this.openFileDialogImage.Filter = "画像ファイル(*.png;*.bmp;*.gif;*.jpg)|*.png;*.bmp;*.gif;*.jpg|すべてのファイル(*.*)|*.*";
			// 
			// frmRsiEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(560, 600);
			this.Controls.Add(this.tableFields);
			this.Controls.Add(this.menuStrip1);
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "frmRsiEditor";
			this.Text = "RsiEditor";
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.tableFields.ResumeLayout(false);
			this.tableFields.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// tableFields に一行足し、値・画像パスのテキストボックスを返す
		/// （_name があれば名前の列へ置く。_image なら参照ボタンを付ける）
		/// </summary>
		private TextBox AddRow(string _label, TextBox _name, bool _image)
		{
			int row = this.tableFields.RowCount++;
			TextBox text = new TextBox();
			text.Dock = DockStyle.Fill;
			this.tableFields.Controls.Add(new Label { Text = _label, AutoSize = true, Anchor = AnchorStyles.Left }, 0, row);
			if (_name != null)
			{
				_name.Dock = DockStyle.Fill;
				this.tableFields.Controls.Add(_name, 1, row);
				this.tableFields.Controls.Add(text, 2, row);
			}
			else
			{
				this.tableFields.Controls.Add(text, 1, row);
				this.tableFields.SetColumnSpan(text, 2);
			}
			if (_image)
			{
				Button browse = new Button { Text = "参照", Tag = text, AutoSize = true };
				browse.Click += this.buttonBrowse_Click;
				this.tableFields.Controls.Add(browse, 3, row);
			}
			return text;
		}

		#endregion

		private MenuStrip menuStrip1;
		private ToolStripMenuItem menuFile;
		private TableLayoutPanel tableFields;
		private OpenFileDialog openFileDialogRsi;
		private SaveFileDialog saveFileDialogRsi;
		private OpenFileDialog openFileDialogImage;
		private TextBox[] textFields = new TextBox[15];
		private TextBox[] textEyeAddNames = new TextBox[RsiManager.MC_EYEADDMAX];
		private TextBox[] textEyeAdds = new TextBox[RsiManager.MC_EYEADDMAX];
		private TextBox[] textMouthAddNames = new TextBox[RsiManager.MC_MOUTHADDMAX];
		private TextBox[] textMouthAdds = new TextBox[RsiManager.MC_MOUTHADDMAX];
	}
}
