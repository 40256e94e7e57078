/*
 * Export dialog that writes the current timeline to an AVI file. It collects a path, time range,
 * FPS, codec and sound options, and saves them to AviConfig. It then renders every frame through
 * CanvasManager into an AviWriter, optionally attaching a WAV track converted from MP3 first.
 * While the loop runs on the UI thread, backgroundWorkerAvi hosts a ProgressForm on its own
 * thread. The two threads talk only through one ProgressOption, always under lock: Percentage goes
 * out to the bar, and CancelFlag and ExitFlag decide how the run ends.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;

using TelnoNo.Managers;
using VFWWrapper;

namespace TelnoNo.Plugins.Extensions.Avi
{
	internal partial class OptionForm : Form
	{
		/// <summary>
		/// Chosen codec settings handed to AviWriter.Open; null means uncompressed, and only
		/// buttonCompress_Click changes it.
		/// </summary>
		private CompressOption aviOption;

		public OptionForm()
		{
			InitializeComponent();

			// 規定値のセット
			{
				this.textBoxCompress.Text = "圧縮無し";
				this.textBoxStart.Text = "0.0";
				// The default range covers the whole preview, from 0 to its length in seconds.
				this.textBoxEnd.Text = ApplicationManager.GetInstance().PreviewManager.Length.ToString();
				this.checkBoxUpDownReverse.Checked = AviConfig.GetIncetance().Reverse;
				this.comboBoxFPS.Text = AviConfig.GetIncetance().DefaultFPS.ToString();
			}
		}

		// バックグラウンドでプログレスバーの表示を行う
		private void backgroundWorkerAvi_DoWork( object sender, System.ComponentModel.DoWorkEventArgs e )
		{
			// The same ProgressOption instance is used by buttonDo_Click, and every read or write
			// of its flags happens under lock on it.
			ProgressOption option = (ProgressOption)e.Argument;
			using ( ProgressForm progressForm = new ProgressForm( option ) )
			{
				// Application.Run gives the progress window its own message loop on the worker
				// thread, so it keeps repainting while the UI thread is busy rendering.
				Application.Run( progressForm );
			}
			lock ( option )
			{
				// The window closed without the export marking itself finished, so this was a user
				// cancel; the render loop sees CancelFlag after its next frame.
				if ( !option.ExitFlag ) option.CancelFlag = true;
			}
		}

		private void buttonBrowse_Click( object sender, EventArgs e )
		{
			// ファイル名
			try
			{
				this.saveFileDialog.FileName = this.textBoxFileName.Text;
			}
			catch
			{
				this.saveFileDialog.FileName = "";
			}

			// ディレクトリ
			try
			{
				this.saveFileDialog.InitialDirectory = AviConfig.GetIncetance().FilePath;
			}
			catch
			{
				this.saveFileDialog.InitialDirectory = "";
			}

			// 保存ファイル名の取得
			if ( this.saveFileDialog.ShowDialog() != DialogResult.OK ) return;

			// ファイル名を表示
			this.textBoxFileName.Text = this.saveFileDialog.FileName;
			// The chosen folder is remembered so the next Browse starts there.
			AviConfig.GetIncetance().FilePath = Path.GetDirectoryName( this.textBoxFileName.Text );
		}

		private void buttonDo_Click( object sender, EventArgs e )
		{
			#region 入力されたパラメータの確認

			string folderPath = "";
			try
			{
				// 出力先の指定
				folderPath = Path.GetDirectoryName( this.textBoxFileName.Text );
				// Any failure here, whether a malformed path or a folder that does not exist, ends
				// in the same error message.
				if ( !Directory.Exists( folderPath ) ) throw new Exception();
			}
			catch
			{
				MessageBox.Show( "不正な出力パスです。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error );
				return;
			}
			double startTime = 0;
			try
			{
				// 開始時間の取得
				if ( this.checkBoxAddSound.Checked )
				{
					// Audio is appended from its beginning, so the video is forced to start at 0
					// and the box shows that.
					this.textBoxStart.Text = "0.0";
				}
				startTime = Convert.ToDouble( this.textBoxStart.Text );
				if ( startTime < 0 ) throw new Exception();
			}
			catch
			{
				MessageBox.Show( "開始時間が不正です。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error );
				return;
			}
			double endTime = 0;
			try
			{
				endTime = Convert.ToDouble( this.textBoxEnd.Text );
				// End must be strictly after start; equal values are rejected too.
				if ( endTime <= startTime ) throw new Exception();
			}
			catch
			{
				MessageBox.Show( "終了時間が不正です。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error );
				return;
			}
			double fps = 0;
			try
			{
				fps = Convert.ToDouble( this.comboBoxFPS.Text );
				if ( fps <= 0 ) throw new Exception();
			}
			catch
			{
				MessageBox.Show( "FPS値が不正です。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error );
				return;
			}
			// サウンドの確認
			string soundFilePath = null;
			string converterPath = null;
			string tempWaveFileName = null;
			if ( this.checkBoxAddSound.Checked )
			{
				soundFilePath = ApplicationManager.GetInstance().SoundManager.SoundFileName;
				if ( !File.Exists( soundFilePath ) )
				{
					MessageBox.Show( "サウンドが指定されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error );
					return;
				}

				// The extension is compared in lower case, so ".MP3" also takes the converter
				// path.
				if ( Path.GetExtension( soundFilePath ).ToLower() == ".mp3" )//mp3
				{
					// コンバータを指定
					converterPath = AviConfig.GetIncetance().Mp3ToRIFFWave;
					if ( !File.Exists( converterPath ) )
					{
						MessageBox.Show( "MP3 to RIFF WAVE がみつかりません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error );
						return;
					}
					// Any leftover tmp.wav is deleted first, so AppendAudioStream only reads what
					// this run's converter writes.
					tempWaveFileName = Path.Combine( Application.StartupPath, "tmp.wav" );
					// 一時ファイルの削除
					if ( File.Exists( tempWaveFileName ) )
					{
						File.Delete( tempWaveFileName );
					}
				}
				else if ( Path.GetExtension( soundFilePath ).ToLower() != ".wav" )//wav
				{
					MessageBox.Show( "wav と mp3 以外には対応していません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error );
					return;
				}
			}
			#endregion

			Logger.GetInstance().Write( LogLevel.DEBUG, "AviOutputEx", "AVI出力を開始します。" );

			// UIを無効
			this.Enabled = false;

			ApplicationManager application = ApplicationManager.GetInstance();
			PreviewManager preview = ApplicationManager.GetInstance().PreviewManager;

			// 停止・位置をリセット
			if ( preview.Now != 0 )
			{
				// The preview is rewound only when it is not already at 0.
				preview.Stop();
				preview.Now = 0.0;
				preview.RefreshDraw();
			}

			// 設定を保存
			AviConfig.GetIncetance().FilePath = Path.GetDirectoryName( this.textBoxFileName.Text );
			AviConfig.GetIncetance().Reverse = this.checkBoxUpDownReverse.Checked;
			AviConfig.GetIncetance().DefaultFPS = fps;

			// 出力するシーン長を取得
			double sceneLength = application.PreviewManager.Length;
			
			// キャンバスを取得
			Size canvasSize = application.CanvasManager.Size;

			bool isUpDownReverse = this.checkBoxUpDownReverse.Checked;

			// The progress window starts before writing begins, and the render loop updates its
			// Percentage after each frame.
			ProgressOption option = new ProgressOption();
			option.Worker = this.backgroundWorkerAvi;
			this.backgroundWorkerAvi.RunWorkerAsync( option );

			AviWriter writer = new AviWriter();
			try
			{
				// 元ファイルが明示されていない場合は、現在のバッファを取得するために
				// サンプル描画を行う。
				Bitmap bitmap = (Bitmap)application.CanvasManager.Draw();

				// 出力するファイルの指定
				writer.Open( this.textBoxFileName.Text, fps, bitmap.Size,
					( checkBoxOutputRGBA.Checked ) ? AviBufferType.ARGB : AviBufferType.RGB, aviOption );

				// サウンドを付加する場合は書き出し
				if ( soundFilePath != null )
				{
					// MP3ファイルの場合は、RIFF WAVE形式に変換する。
					if ( converterPath != null )
					{
						// コンバータ起動
						using Process process = new Process();
						process.StartInfo.FileName = converterPath;
						process.StartInfo.Arguments = string.Format( @"""{0}"" ""{1}""",
							soundFilePath, tempWaveFileName );
						process.StartInfo.RedirectStandardOutput = true;
						process.StartInfo.RedirectStandardError = true;
						process.StartInfo.UseShellExecute = false;
						// The converter is passed the quoted MP3 path and then the quoted temp WAV
						// path.
						process.Start();
						// Both pipes are read while the converter runs, so a full pipe can't stop it.
						var stdoutRead = process.StandardOutput.ReadToEndAsync();
						var stderrRead = process.StandardError.ReadToEndAsync();
						// 終了まで待機
						if ( !process.WaitForExit( 100000 ) )
						{
							process.Kill();
							// The wait is 100000 ms, which is 100 s. On timeout the process is
							// killed and the throw sends control to the outer catch, which closes
							// the writer and the form.
							MessageBox.Show( "100秒絶っても変換が終了しませんでした。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error );
							throw new Exception( "100秒絶っても変換が終了しませんでした。" );
						}
						string stdout = stdoutRead.Result;
						string stderr = stderrRead.Result;

						writer.AppendAudioStream( tempWaveFileName );

						// 一時ファイルの削除
						File.Delete( tempWaveFileName );
					}
					else
					{
						writer.AppendAudioStream( soundFilePath );
					}
				}

				// 書き出すフレーム数
				long frameCount = (long)( ( endTime - startTime ) * fps );

				// 書き出し
				for ( long i = 0; i < frameCount; i++ )
				{
					// With fps 24, this pumps the UI message loop once every 24 frames.
					if ( i % ( fps ) == 0 ) System.Windows.Forms.Application.DoEvents();
					// 現在の位置
					long position = (long)( startTime * fps ) + i;
					double sec = position / fps;

					// 書き出すバイトの配列を取得
					application.TimeLineManager.Now = sec;
					bitmap = (Bitmap)application.CanvasManager.Draw();
					if ( isUpDownReverse )
					{
						// Rotate180FlipX is the same as a vertical flip.
						bitmap.RotateFlip( RotateFlipType.Rotate180FlipX );
					}
					// バッファへコピー
					using ( Graphics graphics = Graphics.FromImage( writer.Buffer ) )
					{
						// Clearing to the canvas colour fills areas the frame bitmap leaves
						// transparent before drawing it at the origin.
						graphics.Clear( application.CanvasManager.BackColor );
						graphics.DrawImage( bitmap, 0, 0 );
					}

					// レンダリング
					writer.WriteBuffer();

					lock ( option )
					{
						// プログレスバーを更新
						option.Percentage = ( (double)i / frameCount );

						// On cancel the writer is closed and the dialog stays open; the worker
						// thread has already ended because its window closed.
						if ( option.CancelFlag )
						{
							// 書き出し終了
							if ( writer != null ) writer.Close();
							this.Enabled = true;

							Logger.GetInstance().Write( LogLevel.DEBUG, "AviOutputEx", "AVI出力がキャンセルされました。" );

							MessageBox.Show( "中止しました。", "完了", MessageBoxButtons.OK, MessageBoxIcon.Information );
							return;
						}
					}
				}
			}
			catch ( Exception exception )
			{
				Logger.GetInstance().ErrorWrite( "AviOutput", exception );
				// 書き出し終了
				if (writer != null) writer.Close();
				lock (option)
				{
					// ExitFlag is set before CancelAsync so that, when the progress window closes,
					// DoWork does not treat the close as a user cancel.
					option.ExitFlag = true;
				}
				this.backgroundWorkerAvi.CancelAsync();

				this.Enabled = true;
				MessageBox.Show( "出力エラーが発生しました。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error );

				this.Close();
				return;
			}
			// 書き出し終了
			if ( writer != null ) writer.Close();
			lock ( option )
			{
				option.ExitFlag = true;
			}
			// CancelAsync raises CancellationPending, which the progress window's timer watches
			// before closing itself.
			this.backgroundWorkerAvi.CancelAsync();

			this.Enabled = true;

			Logger.GetInstance().Write( LogLevel.DEBUG, "AviOutput", "AVI出力が終了しました。" );

			MessageBox.Show( "完了しました。", "完了", MessageBoxButtons.OK, MessageBoxIcon.Information );

			this.Close();
		}

		private void EndPractice()
		{
		}

		private void buttonCompress_Click( object sender, EventArgs e )
		{
			// The dialog is seeded with the current settings. Its buffer type must match the one
			// later passed to AviWriter.Open.
			CompressOption option = Utility.ShowOptionDialog( this.Handle, aviOption,
				( checkBoxOutputRGBA.Checked ) ? AviBufferType.ARGB : AviBufferType.RGB );
			// A null result means the chooser was dismissed, so the previous settings stay.
			if ( option != null )
			{
				aviOption = option;
				CompressInfo info = Utility.GetCompressInfo( option );
				if ( info.Description != "" )
				{
					this.textBoxCompress.Text = info.Description;
				}
				else
				{
					this.textBoxCompress.Text = "圧縮無し";
					// A codec that reports an empty description is treated as uncompressed, and
					// its settings are dropped.
					aviOption = null;
				}
			}
		}
	}
}
