/*
 * Dialog that, once shown, runs ViewManager.ExportAVI on a BackgroundWorker and feeds the
 * manager's progress events into the progress bar and percentage label. The end flag tells a close
 * caused by the finished worker from a close the user asks for. Only a user close asks for
 * confirmation. It then either sets the manager's cancel flag or keeps the dialog open.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using TelnoNo.Manager;

namespace TelnoNo
{
	partial class FormAviOutput : Form
	{
		ViewManager viewManager;
		string filename;
		AviWriteOption option;
		/// <summary>
		/// Set only by the completion handler. While it is false, any close counts as an abort.
		/// </summary>
		bool end = false;
		public FormAviOutput(ViewManager _viewManager,string _filename,AviWriteOption _option)
		{
			InitializeComponent();
			viewManager = _viewManager;
			filename = _filename;
			option = _option;
		}

		private void FormAviOutput_FormClosing(object sender, FormClosingEventArgs e)
		{
			if(!end)
			{
				DialogResult dr = MessageBox.Show("AVI出力を中止します", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
				if (dr == DialogResult.OK)
				{
					viewManager.ExportCancel();
				}
				else
				{
					e.Cancel = true;
				}
			}
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		private class Arg
		{
			public ViewManager vm;
			public string filename;
			public AviWriteOption option;
		}
		private void FormAviOutput_Shown(object sender, EventArgs e)
		{
			Arg arg = new Arg();
			arg.filename = filename;
			arg.option = option;
			arg.vm = viewManager;
			end = false;
			backgroundWorker.RunWorkerAsync(arg);
		}

		private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			progressBar1.Value = e.ProgressPercentage;
			labelProcess.Text = e.ProgressPercentage.ToString() + " %";
		}

		private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Must be set before Close, otherwise FormClosing would offer to abort an export that
			// has already finished.
			end = true;
			Close();
		}

		private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			Arg arg = (Arg)e.Argument;
			ViewManager.AviProcessingEvent h = new ViewManager.AviProcessingEvent(viewManager_AviProcessing);
			viewManager.AviProcessing += h;
			// Runs on the worker thread, so no message pumping is requested. A cancelled export
			// also lands here with false.
			if (arg.vm.ExportAVI(arg.filename, arg.option, false))
			{
				MessageBox.Show("完了しました", "報告", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			else
			{
				MessageBox.Show("作成失敗しました", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			viewManager.AviProcessing -= h;
		}

		private void viewManager_AviProcessing(object sender, ViewManager.AviProcessingArgs e)
		{
			// ProgressRate is a fraction, so 0.5 reports 50. ReportProgress raises ProgressChanged
			// on the UI thread.
			backgroundWorker.ReportProgress((int)(e.ProgressRate * 100));
		}
	}
}
