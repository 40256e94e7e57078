/*
 * Edits one RSI settings file through a form. RsiManager holds the values, ShowFields copies them
 * into the text boxes, and ReadFields copies the boxes back. The form and the manager are synced
 * only at those calls, so edits stay in the boxes until a save reads them. The File menu opens,
 * saves or saves as, and Browse buttons put a chosen image path into their row's box.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace TelnoNo.RsiEditor
{
	/// <summary>
	/// 機能概要：メイン画面（RSI一つを編集）
	/// </summary>
	public partial class frmRsiEditor : Form
	{
		/// <summary>
		/// 編集中のRSI
		/// </summary>
		private RsiManager rsi = new RsiManager();

		public frmRsiEditor()
		{
			InitializeComponent();
			ShowFields();
		}

		/// <summary>
		/// RsiManager の値を画面へ
		/// </summary>
		private void ShowFields()
		{
			// This order must match the label order of the textFields rows built by the designer,
			// and ReadFields uses the same indices.
			string[] values = { rsi.Eshi, rsi.BaseWidth, rsi.BaseHeight, rsi.Base, rsi.EyeNormal, rsi.EyeThin, rsi.EyeClose,
				rsi.MouthA, rsi.MouthI, rsi.MouthU, rsi.MouthE, rsi.MouthO, rsi.MouthN, rsi.MouthXo, rsi.MouthAa };
			for (int i = 0; i < values.Length; i++)
				textFields[i].Text = values[i];
			for (int i = 0; i < RsiManager.MC_EYEADDMAX; i++)
			{
				textEyeAddNames[i].Text = rsi.EyeAddName[i];
				textEyeAdds[i].Text = rsi.EyeAdd[i];
			}
			for (int i = 0; i < RsiManager.MC_MOUTHADDMAX; i++)
			{
				textMouthAddNames[i].Text = rsi.MouthAddName[i];
				textMouthAdds[i].Text = rsi.MouthAdd[i];
			}
			// Until a file name is set, the title bar shows only the program name.
			this.Text = "RsiEditor" + (rsi.RsiFileName == null ? "" : " - " + rsi.RsiFileName);
		}

		/// <summary>
		/// 画面の値を RsiManager へ
		/// </summary>
		private void ReadFields()
		{
			rsi.Eshi = textFields[0].Text;
			rsi.BaseWidth = textFields[1].Text;
			rsi.BaseHeight = textFields[2].Text;
			rsi.Base = textFields[3].Text;
			rsi.EyeNormal = textFields[4].Text;
			rsi.EyeThin = textFields[5].Text;
			rsi.EyeClose = textFields[6].Text;
			rsi.MouthA = textFields[7].Text;
			rsi.MouthI = textFields[8].Text;
			rsi.MouthU = textFields[9].Text;
			rsi.MouthE = textFields[10].Text;
			rsi.MouthO = textFields[11].Text;
			rsi.MouthN = textFields[12].Text;
			rsi.MouthXo = textFields[13].Text;
			rsi.MouthAa = textFields[14].Text;
			// 名前が空の行から後ろは保存されない（RsiManager.Save）
			for (int i = 0; i < RsiManager.MC_EYEADDMAX; i++)
			{
				rsi.EyeAddName[i] = textEyeAddNames[i].Text;
				rsi.EyeAdd[i] = textEyeAdds[i].Text;
			}
			for (int i = 0; i < RsiManager.MC_MOUTHADDMAX; i++)
			{
				rsi.MouthAddName[i] = textMouthAddNames[i].Text;
				rsi.MouthAdd[i] = textMouthAdds[i].Text;
			}
		}

		private void menuOpen_Click(object sender, EventArgs e)
		{
			if (openFileDialogRsi.ShowDialog() != DialogResult.OK)
				return;

			// 使用中のものへ読むと二つのファイルが混ざるので、新しい RsiManager へ読む
			RsiManager work = new RsiManager();
			if (work.Load(openFileDialogRsi.FileName) == false)
				return;
			// The name is set and the manager swapped only after Load succeeds, so a failed open
			// leaves the current RSI and its file name as they were.
			work.RsiFileName = openFileDialogRsi.FileName;
			rsi = work;
			ShowFields();
		}

		private void menuSave_Click(object sender, EventArgs e)
		{
			// When no file has been chosen yet, Save goes through the save-as dialog instead.
			if (rsi.RsiFileName == null)
			{
				menuSaveAs_Click(sender, e);
				return;
			}
			ReadFields();
			rsi.Save();
		}

		private void menuSaveAs_Click(object sender, EventArgs e)
		{
			if (saveFileDialogRsi.ShowDialog() != DialogResult.OK)
				return;
			ReadFields();
			rsi.Save(saveFileDialogRsi.FileName);
			// Redraws the boxes and the title from rsi after saving.
			ShowFields();
		}

		private void menuExit_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// 画像の参照ボタン押下（ボタンの Tag がパスのテキストボックス）
		/// </summary>
		private void buttonBrowse_Click(object sender, EventArgs e)
		{
			// 設定ファイルのフォルダから選ばせ、その中の画像はそこからの相対パスにする
			string dir = rsi.RsiFileName == null ? null : Path.GetDirectoryName(Path.GetFullPath(rsi.RsiFileName)) + Path.DirectorySeparatorChar;
			// With no file open, dir is null and the dialog starts in its own default folder.
			openFileDialogImage.InitialDirectory = dir;
			if (openFileDialogImage.ShowDialog() != DialogResult.OK)
				return;

			string file = openFileDialogImage.FileName;
			// dir ends with a separator. For example, dir C:\rsi\ and file C:\rsi\img\a.png give
			// img\a.png. Files elsewhere, or paths that differ only in letter case, keep their
			// full path.
			if (dir != null && file.StartsWith(dir))
				file = file.Substring(dir.Length);
			((TextBox)((Button)sender).Tag).Text = file;
		}
	}
}
