/*
 * Shows and edits one TextObject's settings in a side panel. Refresh copies the object's font,
 * color, body, edge mode and edge color into the controls. Each handler writes a change back to
 * the object, calls DrawImage to rebuild its bitmap, then calls RefreshDraw on the preview
 * manager. Font and color picks are also stored in Config, where the TextObject constructor reads
 * its starting values. Body edits reach the object only through the apply button, and undo reloads
 * the box from the object.
 */
using System;
using System.Windows.Forms;
using TelnoNo.Managers;

namespace TelnoNo.Plugins.Extensions.TextObject
{
	partial class PropertyControl : UserControl
	{
        /// <summary>
        /// 対象のテキストオブジェクト
        /// </summary>
		TextObject textObject;

        /// <summary>
        /// プロパティのコントロールのコンストラクタ
        /// </summary>
        /// <param name="_textObject">テキストオブジェクト</param>
		public PropertyControl(TextObject _textObject)
		{
			// Only the reference is kept here. TextObject builds this control in its own
			// constructor, before its font and colors are set, so nothing is read from the object
			// yet.
			this.textObject = _textObject;
			InitializeComponent();
		}
		public override void Refresh()
		{
			this.SuspendLayout();
			System.Drawing.FontConverter fc = new System.Drawing.FontConverter();
			this.labelFont.Text = fc.ConvertToString(this.textObject.Font);
			this.pictureBoxColor.BackColor = this.textObject.Color;
			this.textBoxBody.Text = this.textObject.Text;
			// Assigning a different index raises SelectedIndexChanged, which writes the mode back
			// and redraws. The list has three items, so a mode outside 0 to 2 throws.
			this.cboFutiMode.SelectedIndex = this.textObject.FutiMode;
			this.pictureBoxFutiColor.BackColor = this.textObject.FutiColor;
			base.Refresh();
			this.ResumeLayout();
		}

		private void buttonFontChange_Click(object sender, EventArgs e)
		{
			this.fontDialog.Font = this.textObject.Font;
			if (this.fontDialog.ShowDialog() == DialogResult.OK)
			{
				this.textObject.Font = this.fontDialog.Font;
				this.textObject.DrawImage();
				ApplicationManager.GetInstance().PreviewManager.RefreshDraw();

				// フォント情報をコンフィグに設定する。
				Config c = Config.GetIncetance();
				System.Drawing.FontConverter fc = new System.Drawing.FontConverter();
				// The font is stored as a converter string, the form the TextObject constructor
				// parses back.
				c.DefaultFont = fc.ConvertToString(this.textObject.Font);

				this.Refresh();
			}
		}

		private void buttonColorChange_Click(object sender, EventArgs e)
		{
			this.colorDialog.Color = this.textObject.Color;
			if (this.colorDialog.ShowDialog() == DialogResult.OK)
			{
				this.textObject.Color = this.colorDialog.Color;
				this.textObject.DrawImage();
				ApplicationManager.GetInstance().PreviewManager.RefreshDraw();

				// 色情報をコンフィグに設定する。
				Config c = Config.GetIncetance();
				// Config keeps only red, green and blue, so alpha is dropped here.
				c.DefautColor = new Config.RGBSet(
					this.textObject.Color.R,
					this.textObject.Color.G,
					this.textObject.Color.B
					);

				this.Refresh();
			}
		}
		private void buttonColorFutiChange_Click(object sender, EventArgs e)
		{
			this.colorDialog.Color = this.textObject.FutiColor;
			if (this.colorDialog.ShowDialog() == DialogResult.OK)
			{
				this.textObject.FutiColor = this.colorDialog.Color;
				this.textObject.DrawImage();
				ApplicationManager.GetInstance().PreviewManager.RefreshDraw();

				// 縁の色情報をコンフィグに設定する。
				Config c = Config.GetIncetance();
				c.FutiColor = new Config.RGBSet(
					this.textObject.FutiColor.R,
					this.textObject.FutiColor.G,
					this.textObject.FutiColor.B
					);

				this.Refresh();
			}
		}

		private void buttonApply_Click(object sender, EventArgs e)
		{
			this.textObject.Text = this.textBoxBody.Text;
			this.textObject.DrawImage();
			ApplicationManager.GetInstance().PreviewManager.RefreshDraw();
		}

		private void buttonUndo_Click(object sender, EventArgs e)
		{
			this.textBoxBody.Text = this.textObject.Text;
		}

		private void cboFutiMode_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.textObject.FutiMode = this.cboFutiMode.SelectedIndex;
			this.textObject.DrawImage();
			ApplicationManager.GetInstance().PreviewManager.RefreshDraw();
		}
	}
}
