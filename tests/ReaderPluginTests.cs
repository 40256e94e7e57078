using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TelnoNo.Managers;
using TelnoNo.Plugins.Extensions.EmptyTable;
using TelnoNo.Plugins.Extensions.VSQ;
using TelnoNo.Plugins.Extensions.VSQEX;
using TelnoNo.RSTimeTable;
using Xunit;
using Vsq = TelnoNo.Plugins.Extensions.VSQ.Analyzer.VSQ;
using VsqEx = TelnoNo.Plugins.Extensions.VSQEX.Analyzer.VSQ;

namespace TelnoNo.Tests
{
	[Collection("ApplicationManager")]
	public class ReaderPluginTests
	{
		/// <summary>
		/// Runs _job while a timer does, as a user would, one step a tick on the newest form this
		/// thread shows; once the steps are done it closes what is left, so a failing job ends.
		/// A step runs after the tick (Mono fires no tick while one runs, so a dialog it opens would
		/// stop the steps); one that never runs (its form closed first) is given up after 2 s.
		/// </summary>
		static T Drive<T>(Func<T> _job, params Action<Form>[] _steps)
		{
			int next = 0, waited = 0;
			bool posted = false;
			Exception error = null;
			using (Timer timer = new Timer { Interval = 100 })
			{
				timer.Tick += (s, e) =>
				{
					Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => !f.InvokeRequired);
					if (top == null || (posted && ++waited < 20))
						return;
					posted = true;
					waited = 0;
					Action<Form> step = next < _steps.Length ? _steps[next++] : f => f.Close();
					top.BeginInvoke((Action)(() =>
					{
						posted = false;
						try { step(top); }
						catch (Exception x) { error = error ?? x; top.Close(); }
					}));
				};
				timer.Start();
				T result = _job();
				if (error != null)
					throw new Exception("step " + next + " failed", error);
				return result;
			}
		}

		static Control Find(Form _form, string _name) => _form.Controls.Find(_name, true)[0];
		static void Click(Form _form, string _name) => ((Button)Find(_form, _name)).PerformClick();
		static string Show(Table _table) =>
			string.Join(" ", _table.Units.Select(u => $"{u.Start:0.#####}-{u.End:0.#####} {u.Text}/{u.Symbol}"));

		[Fact]
		public void EmptyTableTakesANameNoHeldTableHas()
		{
			TimeTableManager manager = ApplicationManager.GetInstance().TimeTableManager;
			Table held = new Table { Name = "テーブル" };
			manager.Tables.Add(held);
			try
			{
				Table first = new EmptyTable().CreateTable();
				Assert.Equal("テーブル2", first.Name);
				Assert.Empty(first.Units);
				manager.Tables.Add(first);
				Assert.Equal("テーブル3", new EmptyTable().CreateTable().Name);
				Assert.Equal("歌", manager.GetNewName("歌"));
			}
			finally
			{
				manager.Tables.Clear();
			}
		}

		[Fact]
		public void VsqFileDroppedGivesTableOfTheTrackAndResultShowsIt()
		{
			string dir = TestFiles.NewFolder();
			string file = VsqFile.Write(Path.Combine(dir, "song.vsq"),
				("歌", VsqFile.Text(1440, (480, 480, "あ", "a"), (960, 480, "か", "k a"))));
			TimeTableManager manager = ApplicationManager.GetInstance().TimeTableManager;
			manager.Tables.Add(new Table { Name = "song" });
			string track = null, result = null;
			try
			{
				Table table = Drive(() => (Table)new VsqExtensionMapping().CreateObject(file),
					f => { Click(f, "buttonAnalyze"); track = Find(f, "comboBoxTracks").Text; Click(f, "buttonShowResult"); },
					f => { result = string.Join("|", ((TabControl)Find(f, "tabControlTracks")).TabPages.Cast<TabPage>()
						.Select(p => p.Text + ":" + p.Controls[0].Text)); Click(f, "buttonClose"); },
					f => Click(f, "buttonOK"));

				Assert.Equal("song2", table.Name);
				Assert.Equal("0.5-1 あ/a 1-1.05 か/k 1.05-1.5 か/a", Show(table));
				Assert.Equal("1 - 歌", track);
				Assert.Contains("歌 - raw:[Common]", result);
				Assert.Contains("L0=\"か\",\"k a\"", result);
				Assert.Contains("歌 - analized:time 0.5 sec. + 0.5 sec. --- \"あ\" (a)", result);
				Assert.Equal(dir, Config.GetIncetance().FilePath);
			}
			finally
			{
				manager.Tables.Clear();
			}
		}

		[Fact]
		public void VsqConfigKeepsTheFolderAcrossSaveAndLoad()
		{
			string file = Path.Combine(TestFiles.NewFolder(), "VSQ.config");
			VSQReader reader = new VSQReader();
			Config.GetIncetance().FilePath = "/曲/vsq";
			Assert.True(reader.SavePluginConfig(file));
			Config.GetIncetance().FilePath = "";
			Assert.True(reader.LoadPluginConfig(file));
			Assert.Equal("/曲/vsq", Config.GetIncetance().FilePath);
		}

		[Fact]
		public void VsqExReadsTheChosenTrackSwitchingEarlyToTheSecondPhoneme()
		{
			string file = VsqFile.Write(Path.Combine(TestFiles.NewFolder(), "song.vsq"),
				("歌1", VsqFile.Text(960, (480, 480, "あ", "a"))),
				("歌2", VsqFile.Text(1920, (480, 480, "さ", "s a"), (960, 960, "ま", "m a"))));

			Table table = Drive(() => new VSQReaderEX().CreateTable(),
				f => { Find(f, "textBoxVSQFile").Text = file; Click(f, "buttonAnalyze"); },
				f => { ((ComboBox)Find(f, "comboBoxTracks")).SelectedIndex = 1; Click(f, "buttonOK"); });

			// Text is not read by default; the end of the song gives an empty unit.
			Assert.Equal("テーブル", table.Name);
			Assert.Equal("0.5-0.55 /s 0.55-1 /a 1-1.05 /m 1.05-2 /a 2-2 /", Show(table));
		}

		[Fact]
		public void AddUnitRefusesAnOverlapAndForcedCutsWhatItOverlaps()
		{
			Table table = new Table();
			Assert.True(table.AddUnit(new Unit { Start = 1, End = 2, Text = "b" }));
			Assert.True(table.AddUnit(new Unit { Start = 0, End = 1, Text = "a" }));
			Assert.False(table.AddUnit(new Unit { Start = 0.5, End = 1.5, Text = "x" }));
			Assert.Equal("0-1 a/ 1-2 b/", Show(table));
			Assert.True(table.AddUnit(new Unit { Start = 0.5, End = 1.5, Text = "x" }, true));
			Assert.Equal("0-0.5 a/ 0.5-1.5 x/", Show(table));
		}

		[Fact]
		public void VsqSplitsConsonantsOffAndSharesTheRestAmongVowelsUnlessTextIsTheSymbol()
		{
			string file = VsqFile.Write(Path.Combine(TestFiles.NewFolder(), "song.vsq"),
				("歌", VsqFile.Text(2640, (480, 1920, "strike", "s t r aI k"), (2400, 240, "か", "k a"))));
			Func<bool, Table> read = text => Drive(() => new VSQReader().CreateTable(file),
				f => { ((CheckBox)Find(f, "checkBoxSymbolEQText")).Checked = text; Click(f, "buttonAnalyze"); Click(f, "buttonOK"); });

			// A consonant takes an eighth of the note, at most 0.05 s.
			Assert.Equal("0.5-0.55 strike/s 0.55-0.6 strike/t 0.6-0.65 strike/r 0.65-2.45 strike/aI 2.45-2.5 strike/k " +
				"2.5-2.53125 か/k 2.53125-2.75 か/a", Show(read(false)));
			Assert.Equal("0.5-2.5 strike/strike 2.5-2.75 か/か 2.75-2.75 /", Show(read(true)));
		}

		[Fact]
		public void VsqExLeadsClosedMouthSyllablesInWithTheirKatakana()
		{
			string file = VsqFile.Write(Path.Combine(TestFiles.NewFolder(), "song.vsq"),
				("歌", VsqFile.Text(1920, (480, 480, "を", "o"), (960, 480, "あ", "a"), (1440, 48, "ぶ", "M"))));

			Table table = Drive(() => new VSQReaderEX().CreateTable(file), f =>
			{
				((CheckBox)Find(f, "checkBoxCorrect")).Checked = true;
				((CheckBox)Find(f, "checkBoxNotReadText")).Checked = false;
				Click(f, "buttonAnalyze");
				Click(f, "buttonOK");
			});

			// 0.1 s of closed mouth; a note shorter than that is kept whole.
			Assert.Equal("0.5-0.6 ヲ/ヲ 0.6-1 を/o 1-1.5 あ/a 1.5-1.55 ぶ/M 2-2 /", Show(table));
		}

		/// <summary>
		/// A tempo track holding an event the readers don't know refuses the file; a track that
		/// ends without a control change is read as one that has it.
		/// </summary>
		[Fact]
		public void VsqRefusesAnUnknownTempoTrackEventAndReadsATrackEndingWithoutControlChange()
		{
			string dir = TestFiles.NewFolder();
			string file = VsqFile.Write(Path.Combine(dir, "song.vsq"), ("歌", VsqFile.Text(960, (480, 480, "あ", "a"))));
			byte[] b = File.ReadAllBytes(file);
			// The track chunk (from byte 33) without its control change "0 B0 63 00" before the end of track.
			File.WriteAllBytes(Path.Combine(dir, "nocc.vsq"), b.Take(37).Concat(BitConverter.GetBytes(b.Length - 45).Reverse())
				.Concat(b.Skip(41).Take(b.Length - 49)).Concat(b.Skip(b.Length - 4)).ToArray());
			Assert.Equal(new Vsq(file).Tracks[0].GetTimeTable().GetTimes(), new Vsq(Path.Combine(dir, "nocc.vsq")).Tracks[0].GetTimeTable().GetTimes());
			Assert.Equal(new VsqEx(file).Tracks[0].GetTimeTable().GetTimes(), new VsqEx(Path.Combine(dir, "nocc.vsq")).Tracks[0].GetTimeTable().GetTimes());

			b[24] = 0x59;	// the tempo (FF 51) becomes a key signature
			File.WriteAllBytes(file, b);
			Assert.False(new Vsq().Load(file));
			Assert.False(new VsqEx().Load(file));
		}

		[Fact]
		public void FileThatIsNotAVsqIsReportedAndLeavesOKOff()
		{
			string file = Path.Combine(TestFiles.NewFolder(), "a.vsq");
			File.WriteAllText(file, "not a vsq");
			foreach (Func<string, Table> read in new Func<string, Table>[] { new VSQReader().CreateTable, new VSQReaderEX().CreateTable })
			{
				string box = null;
				bool ok = true;
				Assert.Null(Drive(() => read(file),
					f => Click(f, "buttonAnalyze"),
					f => { box = f.Text; f.Close(); },
					f => { ok = Find(f, "buttonOK").Enabled; Click(f, "buttonCancel"); }));
				Assert.Equal("エラー", box);
				Assert.False(ok);
			}
		}
	}
}
