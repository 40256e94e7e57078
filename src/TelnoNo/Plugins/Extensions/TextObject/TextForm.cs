/*
 * A modal dialog that edits text settings without touching any object. Each property reads or
 * writes a control directly: the text box holds the body and the font, and the back colors of the
 * two picture boxes hold the text and edge colors. The buttons change only these controls. The
 * caller fills the properties before ShowDialog and reads them back after an OK result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelnoNo.Plugins.Extensions.TextObject
{
	/// <summary>
	/// テキスト設定ダイアログ
	/// </summary>
	public partial class TextForm : Form
	{

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public TextForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 文字列の取得、設定を行う
		/// </summary>
		public string Body
		{
			get
			{
				return this.textBoxBody.Text;
			}
			set
			{
				this.textBoxBody.Text = value;
			}
		}

		/// <summary>
		/// 色の取得、設定を行う
		/// </summary>
		public Color SelectedColor
		{
			get
			{
				return this.pictureBoxColor.BackColor;
			}
			set
			{
				this.pictureBoxColor.BackColor = value;
			}
		}
		public int FutiMode
		{
			get
			{
				return this.cboFutiMode.SelectedIndex;
			}
			set
			{
				// The list has three items, so only -1 to 2 are accepted and other values throw.
				this.cboFutiMode.SelectedIndex = value;
			}
		}
		public Color SelectedFutiColor
		{
			get
			{
				return this.pictureBoxFutiColor.BackColor;
			}
			set
			{
				this.pictureBoxFutiColor.BackColor = value;
			}
		}

		/// <summary>
		/// フォントの取得、設定を行う
		/// </summary>
		public System.Drawing.Font SelectedFont
		{
			get
			{
				// The text box's own font is the selection, so the body previews in the chosen
				// font.
				return this.textBoxBody.Font;
			}
			set
			{
				this.textBoxBody.Font = value;
			}
		}

		private void buttonFont_Click(object sender, EventArgs e)
		{
			this.fontDialog.Font = this.textBoxBody.Font;
			if (this.fontDialog.ShowDialog() == DialogResult.OK)
			{
				this.textBoxBody.Font = this.fontDialog.Font;
			}
		}

		private void buttonColor_Click(object sender, EventArgs e)
		{
			// One color dialog serves both swatches and is seeded from whichever swatch is being
			// changed.
			this.colorDialog.Color = this.pictureBoxColor.BackColor;
			if (this.colorDialog.ShowDialog() == DialogResult.OK)
			{
				this.pictureBoxColor.BackColor = this.colorDialog.Color;
			}
		}

		private void buttonFutiColorChange_Click(object sender, EventArgs e)
		{
			this.colorDialog.Color = this.pictureBoxFutiColor.BackColor;
			if (this.colorDialog.ShowDialog() == DialogResult.OK)
			{
				this.pictureBoxFutiColor.BackColor = this.colorDialog.Color;
			}
		}
	}
}
