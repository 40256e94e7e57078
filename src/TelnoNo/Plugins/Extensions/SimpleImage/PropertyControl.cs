/*
 * Shows the owning SimpleImage's file name in a read-only box and lets the user pick another
 * image. Refresh pulls the name from the owner. A confirmed pick writes the name back to the
 * owner, stores the folder in the shared Config so the next dialog opens there, and asks the
 * preview to redraw.
 */
using System;
using System.IO;
using System.Windows.Forms;
using TelnoNo.Managers;

namespace TelnoNo.Plugins.Extensions.SimpleImage {
	internal partial class PropertyControl : UserControl {
		private SimpleImage parent;
		public PropertyControl(SimpleImage _parent) {
			parent = _parent;
			InitializeComponent();
		}

		private void label1_SizeChanged(object sender, EventArgs e) {
			// Keeps the text box as wide as the label, minus the left margin on both sides. For
			// example, a 288-wide label with Left 3 gives a width of 282.
			textBoxFilename.Width = label1.Width - textBoxFilename.Left * 2;
		}
		public override void Refresh() {
			textBoxFilename.Text = parent.FileName;
			base.Refresh();
		}

		private void buttonBrowse_Click(object sender, EventArgs e) {
			using (OpenFileDialog dialog = new OpenFileDialog()) {
				try {
					dialog.FileName = textBoxFilename.Text;
				} catch {
					dialog.FileName = "";
				}
				try {
					dialog.InitialDirectory = Config.GetIncetance().FilePath;
				} catch {
					dialog.InitialDirectory = "";
				}
				dialog.Filter = "画像ファイル(*.jpg,*.jpeg,*.gif,*.png,*.bmp)|*.jpg;*.jpeg;*.gif;*.png;*.bmp|すべてのファイル(*.*)|*.*";
				if (dialog.ShowDialog() == DialogResult.OK) {
					textBoxFilename.Text = dialog.FileName;
					parent.FileName = dialog.FileName;
					Config.GetIncetance().FilePath = Path.GetDirectoryName(textBoxFilename.Text);
					ApplicationManager.GetInstance().PreviewManager.RefreshDraw();
				}
			}
		}
	}
}
