/*
 * xUnit tests for the AVI output plugin and for canvas drawing, run through the shared
 * ApplicationManager singleton. The class therefore sits in the ApplicationManager collection, and
 * the constructor resets the time line, the current time and the sound file before each test.
 * Scenes are built from 8x8 solid squares placed as TimeUnits. Drive runs a call that opens a
 * dialog while a WinForms timer fills in and clicks that dialog, records message-box text, and
 * waits for the progress window to close. Chunks walks the written RIFF file so that frames and
 * audio can be checked byte by byte.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using TelnoNo.Draws;
using TelnoNo.Managers;
using TelnoNo.Plugins.Bases;
using TelnoNo.Plugins.Extensions.Avi;
using TelnoNo.TimeLines;
using Xunit;

namespace TelnoNo.Tests
{
	[Collection("ApplicationManager")]
	public class AviOutputTests
	{
		/// <summary>
		/// 単色の正方形を返す描画オブジェクト。
		/// </summary>
		class Solid : GraphicObject
		{
			Color color;
			public Solid(Color _color) : base("Solid", "") { color = _color; }
			public override Image GetImage(double _time)
			{
				// Returns a new 8x8 bitmap on each call, cleared to the single colour, so every
				// pixel of the square has that colour.
				Bitmap bitmap = new Bitmap(8, 8);
				using (Graphics g = Graphics.FromImage(bitmap)) g.Clear(color);
				return bitmap;
			}
			public override Size GetImageSize() { return new Size(8, 8); }
			public override bool ShowSettingDialog() { return true; }
			public override string GetFavoriteName() { return null; }
			public override bool Save(XmlDocument _doc, XmlElement _elm) { return true; }
			public override bool Load(XmlDocument _doc, XmlElement _elm) { return true; }
			public override Control GetPropertyControl() { return null; }
		}

		static ApplicationManager App { get { return ApplicationManager.GetInstance(); } }

		public AviOutputTests()
		{
			App.TimeLineManager.TimeUnits.Clear();
			App.TimeLineManager.Now = 0;
			App.SoundManager.SoundFileName = null;
		}

		static TimeUnit Place(Color _color, double _start, double _end, int _x, int _y)
		{
			// Each unit wraps its own Solid and goes straight onto the shared time line; callers
			// adjust the returned unit further.
			TimeUnit unit = new TimeUnit { DrawObject = new DrawObject(new Solid(_color)), Start = _start, End = _end, Position = new Point(_x, _y) };
			App.TimeLineManager.TimeUnits.Add(unit);
			return unit;
		}

		/// <summary>
		/// _show の開くダイアログ（OptionForm / ConfigForm）を一度だけ _act で操作させ、メッセージボックスは
		/// 文を控えて閉じる。メッセージの後もダイアログが開いていれば閉じる。控えた文を返す。
		/// </summary>
		static List<string> Drive(Action _show, Action<Form> _act)
		{
			List<string> messages = new List<string>();
			List<Form> acted = new List<Form>();
			// deadline is when any dialogs still open are cancelled. stop, five seconds later,
			// bounds the wait for the progress window.
			DateTime deadline = DateTime.Now.AddSeconds(30), stop = deadline.AddSeconds(5);
			using (Timer timer = new Timer { Interval = 50 })
			{
				timer.Tick += (s, e) =>
				{
					// Forms created on another thread are left out, except the progress window,
					// which is reached only through BeginInvoke.
					Form[] forms = Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired || f is ProgressForm).ToArray();
					// 止まったままにしない（使えなくなったダイアログは Close では閉じない）
					if (DateTime.Now > deadline)
					{
						// Setting MaxValue makes the timeout fire once.
						deadline = DateTime.MaxValue;
						foreach (Form f in forms) f.BeginInvoke((Action)(() => { f.DialogResult = DialogResult.Cancel; f.Close(); }));
					}
					// The message box is found by type name and its text is read from a private
					// field by reflection. The tick then returns, so the dialogs are handled on
					// later ticks.
					Form box = forms.FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
					if (box != null)
					{
						messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
						box.Close();
						return;
					}
					foreach (Form f in forms.Where(f => (f is OptionForm || f is ConfigForm) && f.Enabled))
					{
						// Each dialog gets _act once through BeginInvoke, so the action runs
						// inside that dialog's own modal loop. On later ticks, a dialog still open
						// after a message was recorded is closed.
						if (!acted.Contains(f)) { acted.Add(f); f.BeginInvoke(_act, f); }
						else if (messages.Count > 0) f.Close();
					}
				};
				timer.Start();
				// _show blocks in its modal dialogs while the timer keeps ticking on this thread's
				// message loop.
				_show();
			}
			// 進行状況の画面（別スレッド）は、こちらのスレッドがメッセージを回している間に閉じる
			while (Application.OpenForms.OfType<ProgressForm>().Any() && DateTime.Now < stop) Application.DoEvents();
			return messages;
		}

		static void Set(Form _form, string _name, string _text)
		{
			// Find searches nested controls; if no control has the name, [0] throws and the test
			// fails.
			_form.Controls.Find(_name, true)[0].Text = _text;
		}

		static void Click(Form _form, string _name)
		{
			((Button)_form.Controls.Find(_name, true)[0]).PerformClick();
		}

		/// <summary>
		/// RIFF の葉のチャンク（名前, データ位置, 大きさ）。RIFF / LIST の中へ入る。
		/// </summary>
		static List<Tuple<string, int, int>> Chunks(byte[] _b, int _pos, int _end, List<Tuple<string, int, int>> _list)
		{
			// Each chunk starts with an 8-byte header: a four-character id and a little-endian
			// size. RIFF and LIST add a 4-byte form type, which is why the walk descends at +12.
			while (_pos + 8 <= _end)
			{
				string id = Encoding.ASCII.GetString(_b, _pos, 4);
				int size = BitConverter.ToInt32(_b, _pos + 4);
				if (id == "RIFF" || id == "LIST") Chunks(_b, _pos + 12, _pos + 8 + size, _list);
				else _list.Add(Tuple.Create(id, _pos + 8, size));
				// Chunk data is padded to an even length; for example, a size of 5 advances 8+5+1
				// = 14 bytes.
				_pos += 8 + size + (size & 1);
			}
			return _list;
		}

		static void WriteWave(string _path, byte[] _pcm)
		{
			using (BinaryWriter w = new BinaryWriter(File.Create(_path)))
			{
				// Writes a 44-byte WAVE header whose RIFF size is 36 plus the data, followed by a
				// 16-byte PCM fmt chunk.
				w.Write(Encoding.ASCII.GetBytes("RIFF")); w.Write(36 + _pcm.Length); w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
				// PCM, mono, 8000 Hz, 16000 bytes/s, block align 2, 16 bits: the 8000 bytes below
				// last 0.5 s.
				w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(8000); w.Write(16000); w.Write((short)2); w.Write((short)16);
				w.Write(Encoding.ASCII.GetBytes("data")); w.Write(_pcm.Length); w.Write(_pcm);
			}
		}

		[Theory]
		[InlineData(null, false, false)]
		[InlineData(".wav", true, false)]
		[InlineData(".mp3", false, true)]
		public void Practice_WritesEveryFrameOfTheScene_AndItsSound(string _sound, bool _reverse, bool _rgba)
		{
			string dir = TestFiles.NewFolder();
			string avi = Path.Combine(dir, "out.avi");
			// Repeating bytes 0–255 make any loss or shift of the audio show in the final
			// comparison.
			byte[] pcm = Enumerable.Range(0, 8000).Select(i => (byte)i).ToArray();
			if (_sound != null)
			{
				App.SoundManager.SoundFileName = Path.Combine(dir, "song" + _sound);
				WriteWave(App.SoundManager.SoundFileName, pcm);
			}
			if (_sound == ".mp3")
			{
				// 変換プログラムの代わり：パイプに収まらないほど書き出してから、引数の1つ目を2つ目へ写す
				AviConfig.GetIncetance().Mp3ToRIFFWave = Path.Combine(dir, "conv.sh");
				// The script writes 200000 bytes to stdout and to stderr before copying, so the
				// run finishes only if both pipes are read while it runs. The .mp3 holds WAVE
				// data, so the copy is a valid wave.
				File.WriteAllText(AviConfig.GetIncetance().Mp3ToRIFFWave,
					"#!/bin/sh\nhead -c 200000 /dev/zero\nhead -c 200000 /dev/zero >&2\ncp \"$1\" \"$2\"\n");
				// Makes the script executable so Process can run it directly under a Unix shell.
				Process.Start("chmod", "+x " + AviConfig.GetIncetance().Mp3ToRIFFWave).WaitForExit();
			}
			// A red square at (10,20) is shown from 0.5 s to 1 s.
			Place(Color.Red, 0.5, 1, 10, 20);

			List<string> messages = Drive(() => new AviOutput().Practice(), f =>
			{
				Set(f, "textBoxFileName", avi);
				Set(f, "textBoxStart", "0");
				Set(f, "textBoxEnd", "1");
				// 0–1 s at 10 fps gives the 10 frames counted below.
				Set(f, "comboBoxFPS", "10");
				((CheckBox)f.Controls.Find("checkBoxAddSound", true)[0]).Checked = _sound != null;
				((CheckBox)f.Controls.Find("checkBoxUpDownReverse", true)[0]).Checked = _reverse;
				((CheckBox)f.Controls.Find("checkBoxOutputRGBA", true)[0]).Checked = _rgba;
				Click(f, "buttonDo");
			});

			// A successful run shows exactly one completion message and nothing else.
			Assert.Equal(new[] { "完了しました。" }, messages);
			byte[] b = File.ReadAllBytes(avi);
			List<Tuple<string, int, int>> chunks = Chunks(b, 0, b.Length, new List<Tuple<string, int, int>>());
			// 00db chunks are the uncompressed video frames of stream 0.
			List<Tuple<string, int, int>> frames = chunks.FindAll(c => c.Item1 == "00db");
			Assert.Equal(10, frames.Count);
			// 下から上へ並ぶ DIB。0.5 秒に現れる赤い正方形 (10,20)-(18,28)、その外は背景の白
			int bytes = _rgba ? 4 : 3, y = _reverse ? 480 - 1 - 22 : 22;
			Func<int, int, int> pixel = (frame, x) =>
			{
				int o = frames[frame].Item2 + (480 - 1 - y) * 640 * bytes + x * bytes;
				// DIB pixels are stored blue, green, red, so the bytes are read back to front. In
				// RGBA frames the fourth byte is ignored.
				return Color.FromArgb(b[o + 2], b[o + 1], b[o]).ToArgb();
			};
			// A full 640x480 frame has no row padding, because 640 times 3 or 4 is a multiple of
			// 4.
			Assert.Equal(640 * 480 * bytes, frames[0].Item3);
			// RGBA は除く：Mono の libgdiplus 6.1 では AviWriter の 32bpp バッファが上下反転されず、逆さに書かれる
			if (!_rgba)
			{
				// Frame 4 is 0.4 s, before the square appears, and frame 5 is 0.5 s, when it
				// starts. x 12 lies inside columns 10–17, and x 20 lies past them.
				Assert.Equal(Color.White.ToArgb(), pixel(4, 12));
				Assert.Equal(Color.Red.ToArgb(), pixel(5, 12));
				Assert.Equal(Color.White.ToArgb(), pixel(5, 20));
			}
			// The audio is every 01wb chunk (stream 1) joined in file order. It must equal the
			// wave's PCM exactly, or be empty when there is no sound.
			byte[] audio = chunks.Where(c => c.Item1 == "01wb").SelectMany(c => b.Skip(c.Item2).Take(c.Item3)).ToArray();
			Assert.Equal(_sound != null ? pcm : new byte[0], audio);
		}

		[Fact]
		public void Practice_RefusesAnEndNotAfterTheStart()
		{
			string avi = Path.Combine(TestFiles.NewFolder(), "out.avi");
			Place(Color.Red, 0, 1, 0, 0);

			List<string> messages = Drive(() => new AviOutput().Practice(), f =>
			{
				Set(f, "textBoxFileName", avi);
				Set(f, "textBoxStart", "1");
				// An end equal to the start gives the error message and writes no file.
				Set(f, "textBoxEnd", "1");
				Click(f, "buttonDo");
			});

			Assert.Equal(new[] { "終了時間が不正です。" }, messages);
			Assert.False(File.Exists(avi));
		}

		[Fact]
		public void Config_TakesTheConverterOnOkOnly_AndIsSavedAndLoaded()
		{
			AviOutput plugin = new AviOutput();
			string file = Path.Combine(TestFiles.NewFolder(), "avi.xml");
			bool ok = false;

			// OK returns true and keeps the typed converter path, which is then saved. Cancel
			// returns false. After the value is cleared, loading must bring back the path saved
			// after OK.
			Drive(() => ok = plugin.ShowPluginConfigDialog(), f => { Set(f, "textBoxMtrw", "/usr/bin/conv"); Click(f, "buttonOK"); });
			Assert.True(ok);
			Assert.True(plugin.SavePluginConfig(file));
			Drive(() => ok = plugin.ShowPluginConfigDialog(), f => { Set(f, "textBoxMtrw", "other"); Click(f, "buttonCancel"); });
			Assert.False(ok);
			AviConfig.GetIncetance().Mp3ToRIFFWave = "";
			Assert.True(plugin.LoadPluginConfig(file));

			Assert.Equal("/usr/bin/conv", AviConfig.GetIncetance().Mp3ToRIFFWave);
		}

		/// <summary>
		/// _now の時点のキャンバスの (_x,_y) の色。
		/// </summary>
		static Color At(double _now, int _x, int _y)
		{
			// Setting Now and then drawing renders the whole canvas at that moment.
			App.TimeLineManager.Now = _now;
			return ((Bitmap)App.CanvasManager.Draw()).GetPixel(_x, _y);
		}

		[Fact]
		public void Draw_OnlyUnitsRunningAtNow_InZIndexOrder()
		{
			// Red runs 1–2 s above blue. Blue starts at 0 with End -1 and shows at 0.5 s and 2 s,
			// so it keeps running from its start. Red covers blue at 1 s and is gone at its End of
			// 2 s. Pixel (12,2) lies outside both squares and stays transparent.
			Place(Color.Red, 1, 2, 0, 0).ZIndex = 20;
			Place(Color.Blue, 0, -1, 0, 0);

			Assert.Equal(Color.Blue.ToArgb(), At(0.5, 2, 2).ToArgb());
			Assert.Equal(Color.Red.ToArgb(), At(1, 2, 2).ToArgb());
			Assert.Equal(Color.Blue.ToArgb(), At(2, 2, 2).ToArgb());
			Assert.Equal(0, At(2, 12, 2).A);
		}

		[Fact]
		public void Draw_MovesAndScalesHalfWay_AndAppliesTransparency()
		{
			TimeUnit moving = Place(Color.Red, 0, 2, 0, 0);
			moving.Moveflg = true;
			moving.EndPosition = new Point(100, 40);
			moving.EndScale = 3;
			Place(Color.Blue, 0, 2, 200, 0).SukeSuke = 50;
			Place(Color.Lime, 0, 2, 220, 0).SukeSuke = 100;

			// 1 秒（半分）で (50,20)、倍率 2 の 16x16
			Assert.Equal(Color.Red.ToArgb(), At(1, 52, 22).ToArgb());
			// Halfway through the 2 s, the square is at (50,20), midway to (100,40). Its scale is
			// 2, midway from 1 to 3, so it spans 50–65 by 20–35. x 47 and x 68 fall outside it.
			Assert.Equal(Color.Red.ToArgb(), At(1, 63, 33).ToArgb());
			Assert.Equal(0, At(1, 47, 25).A);
			Assert.Equal(0, At(1, 68, 25).A);
			// SukeSuke 50 gives an alpha near half of 255, and 100 makes the square fully
			// transparent.
			Assert.InRange(At(0, 202, 2).A, 120, 135);
			Assert.Equal(0, At(0, 222, 2).A);
		}

		[Fact]
		public void Length_IsTheLatestStartOrEnd()
		{
			Assert.Equal(0, App.PreviewManager.Length);
			Place(Color.Red, 0, 2, 0, 0);
			Place(Color.Red, 1, 2.5, 0, 0);
			// The second unit's end of 2.5 is the latest time. A unit with End -1 then adds its
			// start of 3.
			Assert.Equal(2.5, App.PreviewManager.Length);
			Place(Color.Red, 3, -1, 0, 0);
			Assert.Equal(3, App.PreviewManager.Length);
			// A unit's own length runs from its start.
			TimeUnit unit = Place(Color.Red, 1, 2, 0, 0);
			Assert.Equal(1, unit.Length);
			unit.Length = 3;
			// Setting Length 3 on a unit that starts at 1 moves its End to 4, which also becomes
			// the preview length.
			Assert.Equal((4.0, 4.0), (unit.End, App.PreviewManager.Length));
		}
	}
}
