using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using TelnoNo.Analyzer;
using TelnoNo.Manager;
using TelnoNo.RsiEditor;
using TelnoNo.Singer;
using Xunit;

namespace TelnoNo.Tests
{
	public class TelnoNoTests
	{
		/// <summary>
		/// song.vsq with one track, ボーカル, holding the notes (tick, length, lyric, phonemes).
		/// </summary>
		static string Vsq(string dir, int _eos, params (int tick, int len, string lyric, string sound)[] notes)
			=> VsqFile.Write(Path.Combine(dir, "song.vsq"), ("ボーカル", VsqFile.Text(_eos, notes)));

		static readonly Point Eye = new Point(16, 12), Mouth = new Point(48, 36), Middle = new Point(32, 24);

		/// <summary>
		/// A 64x48 singer saved by RsiEditor's RsiManager: grey base, eyes of three blues at Eye,
		/// each mouth its own colour at Mouth.
		/// </summary>
		static SingerConfig Singer(string dir)
		{
			void Png(string name, Color c, Rectangle r)
			{
				using (Bitmap bmp = new Bitmap(64, 48))
				using (Graphics g = Graphics.FromImage(bmp))
				{
					g.Clear(Color.Transparent);
					using (SolidBrush b = new SolidBrush(c)) g.FillRectangle(b, r);
					bmp.Save(Path.Combine(dir, name + ".png"));
				}
			}
			Png("base", Color.Gray, new Rectangle(0, 0, 64, 48));
			RsiManager rsi = new RsiManager { Eshi = "テスト歌手", BaseWidth = "64", BaseHeight = "48", Base = "base.png" };
			var eyes = new[] { ("normal", Color.Blue), ("thin", Color.Cyan), ("close", Color.Navy) };
			var mouths = new[] { ("a", Color.Red), ("aa", Color.Orange), ("i", Color.Green), ("u", Color.Yellow),
				("e", Color.Purple), ("o", Color.Brown), ("n", Color.Black), ("xo", Color.Pink) };
			foreach (var (n, c) in eyes) Png("eye_" + n, c, new Rectangle(8, 8, 16, 8));
			foreach (var (n, c) in mouths) Png("mouth_" + n, c, new Rectangle(40, 32, 16, 8));
			rsi.EyeNormal = "eye_normal.png"; rsi.EyeThin = "eye_thin.png"; rsi.EyeClose = "eye_close.png";
			rsi.MouthA = "mouth_a.png"; rsi.MouthAa = "mouth_aa.png"; rsi.MouthI = "mouth_i.png"; rsi.MouthU = "mouth_u.png";
			rsi.MouthE = "mouth_e.png"; rsi.MouthO = "mouth_o.png"; rsi.MouthN = "mouth_n.png"; rsi.MouthXo = "mouth_xo.png";
			Assert.True(TestFiles.SaveRsi(rsi, Path.Combine(dir, "config.xml")));
			return new SingerConfig(Path.Combine(dir, "config.xml"), dir);
		}

		static int Argb(Image im, Point p) => ((Bitmap)im).GetPixel(p.X, p.Y).ToArgb();

		[Fact]
		public void VsqReaderListsTracksAndNoteTable()
		{
			VSQReader vsq = new VSQReader(Vsq(TestFiles.NewFolder(), 1920, (480, 480, "あ", "a"), (1440, 480, "か", "k a")));

			Track track = Assert.Single(vsq.Tracks);
			Assert.Equal("1 - ボーカル", track.ToString());
			Assert.Equal(new[] { 480, 1440, 1920 }, track.GetTimeTable().GetTimes());
			TimeTable.Unit ka = track.GetTimeTable().GetUnit(1440);
			Assert.Equal(("か", "k a", 480, TimeTable.Unit.UnitType.Sound), (ka.Text, ka.Sound, ka.Length, ka.Type));
			Assert.Equal(TimeTable.Unit.UnitType.EOS, track.GetTimeTable().GetUnit(1920).Type);
			// 自動設定 uses the length: 1920 ticks at 0.5 s a beat of 480.
			Assert.Equal(2.0, track.GetLength(), 6);
		}

		[Fact]
		public void FileThatIsNotAVsqIsRefused()
		{
			string dir = TestFiles.NewFolder();
			File.WriteAllText(Path.Combine(dir, "a.txt"), "not a vsq");
			Assert.ThrowsAny<Exception>(() => new VSQReader(Path.Combine(dir, "a.txt")));
			// A MIDI file whose track has no [EventList] text.
			string midi = Vsq(dir, 0);
			byte[] data = File.ReadAllBytes(midi);
			int at = Encoding.ASCII.GetString(data).IndexOf("[EventList]");
			data[at + 1] = (byte)'X';
			File.WriteAllBytes(midi, data);
			Assert.ThrowsAny<Exception>(() => new VSQReader(midi));
		}

		/// <summary>
		/// The mouth follows the note's phoneme (a note over 0.3 s opens with its first phoneme for
		/// its first eighth), the rest image "nn" shows between notes and in a pause, and the auto
		/// eyes blink; the manual eye and mouth sets, whose triggers are off, are not drawn over them.
		/// </summary>
		[Fact]
		public void SingImageManagerDrawsPhonemeMouthRestAndBlink()
		{
			string dir = TestFiles.NewFolder();
			SingerConfig singer = Singer(dir);
			Track track = new VSQReader(Vsq(dir, 1920, (480, 480, "あ", "a"), (1440, 480, "か", "k a"))).Tracks[0];
			// A pause from 1.15 to 1.35 s, between the notes.
			track.GetTimeTable().Add(new TimeTable.Unit { Time = 1100, Length = 200, Type = TimeTable.Unit.UnitType.Pause });
			Assert.Equal(("テスト歌手", new Size(64, 48), true), (singer.ToString(), singer.GetSize(), singer.HasMouthImages()));

			using (SingImageManager sim = new SingImageManager(singer, track))
			{
				var seen = new List<int[]>();
				foreach (double t in new[] { 0.35, 0.75, 1.2, 1.52, 1.8 })
				{
					Image im = sim.GetImage(t);
					seen.Add(new[] { Argb(im, Eye), Argb(im, Mouth), Argb(im, Middle) });
				}
				int[] Frame(Color eye, Color mouth) => new[] { eye.ToArgb(), mouth.ToArgb(), Color.Gray.ToArgb() };
				Assert.Equal(new[] {
					Frame(Color.Navy, Color.Black),		// before the first note: rest; blink frame 2 (closed)
					Frame(Color.Blue, Color.Orange),	// あ: "a" is mapped to the image "aa"
					Frame(Color.Blue, Color.Black),		// in the pause between the notes: rest
					Frame(Color.Blue, Color.Pink),		// head of か: "k" is mapped to "xo"
					Frame(Color.Blue, Color.Orange),	// rest of か: "a"
				}, seen);
			}
		}

		/// <summary>
		/// With the start-time offset (発声開始時間) 0.5, frame i shows what the preview shows at
		/// i / 24 s, and the end time is the preview's time.
		/// </summary>
		[Fact]
		public void ExportAviWritesAFrameEachTwentyFourthUpToTheEndTimeAsThePreviewShows()
		{
			string dir = TestFiles.NewFolder();
			string avi = Path.Combine(dir, "out.avi");
			var preview = new List<int[]>();
			using (ViewManager view = new ViewManager(new Size(64, 48)))
			{
				view.AddSinger(new Point(0, 0), 1.0, Singer(dir), new VSQReader(Vsq(dir, 960, (480, 480, "あ", "a"))).Tracks[0]);
				view.SetDTime(0.5);
				Assert.True(view.ExportAVI(avi, new AviWriteOption { EndTime = 1.0, Inverse = false }, false));
				for (int i = 0; i <= 24; i++)
					preview.Add(new[] { Argb(view.GetImage(i / 24.0), Eye), Argb(view.GetImage(i / 24.0), Mouth) });

				// Cancelled after the first frame: a failure, and the file is closed with that frame.
				string cancelled = Path.Combine(dir, "cancelled.avi");
				view.AviProcessing += (s, e) => view.ExportCancel();
				Assert.False(view.ExportAVI(cancelled, new AviWriteOption { EndTime = 1.0 }, false));
				byte[] part = File.ReadAllBytes(cancelled);
				Assert.Equal(1, BitConverter.ToInt32(part, Encoding.ASCII.GetString(part).IndexOf("avih") + 8 + 16));
				Assert.Contains("idx1", Encoding.ASCII.GetString(part));
			}
			byte[] data = File.ReadAllBytes(avi);
			int avih = Encoding.ASCII.GetString(data).IndexOf("avih") + 8;
			// dwTotalFrames, dwWidth, dwHeight: frames 0/24 .. 24/24 s, resized to 512x384.
			Assert.Equal((25, 512, 384), (BitConverter.ToInt32(data, avih + 16), BitConverter.ToInt32(data, avih + 32), BitConverter.ToInt32(data, avih + 36)));
			// Rows bottom-up, BGR: the grey middle and, upright, the eye at (128, 96) and the mouth
			// at (384, 288) of each frame.
			int frame = Encoding.ASCII.GetString(data).IndexOf("00db") + 8;
			byte[] Pixel(int i, int x, int y) => new ArraySegment<byte>(data, frame + i * (512 * 384 * 3 + 8) + (383 - y) * 512 * 3 + x * 3, 3).ToArray();
			int Bgr(byte[] p) => Color.FromArgb(p[2], p[1], p[0]).ToArgb();
			Assert.Equal(Color.Gray.ToArgb(), Bgr(Pixel(0, 256, 192)));
			Assert.Equal(preview, Enumerable.Range(0, 25).Select(i => new[] { Bgr(Pixel(i, 128, 96)), Bgr(Pixel(i, 384, 288)) }));
			Assert.Contains(preview, p => p[1] == Color.Orange.ToArgb());
		}

		/// <summary>
		/// RSIOptimizer crops every image and writes its center: the eyes and mouths, handed on
		/// through the eye animation and the mouth, are drawn where they were.
		/// </summary>
		[Fact]
		public void OptimizedSingerIsDrawnAsBefore()
		{
			string dir = TestFiles.NewFolder();
			Track track = new VSQReader(Vsq(dir, 1920, (480, 480, "あ", "a"))).Tracks[0];
			int[][] Draw(SingerConfig _singer)
			{
				using (SingImageManager sim = new SingImageManager(_singer, track))
					return new[] { 0.35, 0.75, 1.2 }.Select(t => sim.GetImage(t)).Select(im =>
						Enumerable.Range(0, 64 * 48).Select(i => Argb(im, new Point(i % 64, i / 64))).ToArray()).ToArray();
			}
			int[][] before = Draw(Singer(dir));
			RSIOptimizer.RSIOptimizer.Practice(Path.Combine(dir, "config.xml"));
			using (Image eye = Image.FromFile(Path.Combine(dir, "eye_normal.png")))
				Assert.Equal(new Size(16, 8), eye.Size);
			Assert.Equal(before, Draw(new SingerConfig(Path.Combine(dir, "config.xml"), dir)));
		}

		[Fact]
		public void PlayClockRunsFromStartUntilStop()
		{
			string dir = TestFiles.NewFolder();
			using (ViewManager view = new ViewManager(new Size(64, 48)))
			{
				view.AddSinger(new Point(0, 0), 1.0, Singer(dir), new VSQReader(Vsq(dir, 960, (480, 400, "あ", "a"))).Tracks[0]);
				Assert.Equal(-1, view.GetTime());
				// Started at 0.5 s, in the note (0.5 to 0.92 s): the frame is the one at the clock plus 0.5 s.
				view.Start(0.5);
				Assert.Equal(Color.Orange.ToArgb(), Argb(view.GetImage(), Mouth));
				view.Start();
				Thread.Sleep(200);
				Assert.InRange(view.GetTime(), 0.15, 5.0);
				view.Stop();
				Assert.Equal(-1, view.GetTime());
			}
		}

		/// <summary>
		/// A hand-written file: the root names parts defined after it, "x, y" values carry spaces,
		/// an Animation slot no Image fills holds the one before, a part whose trigger is off is
		/// not drawn, and a file without Mouths has no mouth images.
		/// </summary>
		[Fact]
		public void ConfigResolvesForwardNamesSpacesHeldSlotsAndOffTriggers()
		{
			string dir = TestFiles.NewFolder();
			foreach (var (name, c) in new[] { ("r", Color.Red), ("g", Color.Green), ("b", Color.Blue) })
				using (Bitmap bmp = new Bitmap(4, 4))
				{
					using (Graphics g = Graphics.FromImage(bmp)) g.Clear(c);
					bmp.Save(Path.Combine(dir, name + ".png"));
				}
			string file = Path.Combine(dir, "config.xml");
			File.WriteAllText(file, "<SingerConfig><Title>手</Title><Size>10, 10</Size><RootImageName>root</RootImageName><Images>" +
				"<Set name=\"root\" size=\"10, 10\" count=\"3\"><Image index=\"0\" imageName=\"anim\" offset=\"0, 0\"/>" +
				"<Image index=\"1\" imageName=\"hidden\" offset=\"0,0\"/><Image index=\"2\" imageName=\"moved\" offset=\" 6 , 6 \"/></Set>" +
				"<Animation name=\"anim\" size=\"4,4\" count=\"3\" interval=\"1\"><Image index=\"0\" imageName=\"red\"/></Animation>" +
				"<Image name=\"red\" path=\"r.png\" size=\"4,4\"/><Image name=\"hidden\" path=\"g.png\" size=\"4,4\" trigger=\"off\"/>" +
				"<Image name=\"moved\" path=\"b.png\" size=\"4, 4\" center=\"1, 1\"/></Images>" +
				"<Triggers><Trigger name=\"off\" group=\"x\"/></Triggers></SingerConfig>");
			SingerConfig config = new SingerConfig(file, dir);
			Assert.False(config.HasMouthImages());

			SingerImageBase root = config.GetRootImage();
			root.SetTime(2.5, null, null);
			Image im = root.GetImage();
			Assert.Equal(new[] { Color.Red, Color.Red, Color.Blue }.Select(c => c.ToArgb()),
				new[] { new Point(0, 0), new Point(3, 3), new Point(5, 5) }.Select(p => Argb(im, p)));
			Assert.Equal(0, ((Bitmap)im).GetPixel(9, 9).A);
		}

		[Fact]
		public void ConfigThatIsNotASingerFileThrows()
		{
			string dir = TestFiles.NewFolder();
			string head = "<SingerConfig><Title>t</Title><Size>8,8</Size><RootImageName>root</RootImageName>";
			foreach (string xml in new[] { "<Other/>", "<SingerConfig><Images/></SingerConfig>",
				head + "<Images><Set name=\"root\" size=\"8,8\" count=\"1\"><Image index=\"0\" imageName=\"none\"/></Set></Images></SingerConfig>",
				head + "<Images><Set name=\"root\" size=\"8,8\" count=\"2\"/></Images></SingerConfig>" })
			{
				File.WriteAllText(Path.Combine(dir, "config.xml"), xml);
				Assert.ThrowsAny<Exception>(() => new SingerConfig(Path.Combine(dir, "config.xml"), dir));
			}
		}
	}
}
