/*
 * Reads one track of a VSQ file into a new Table through the FormVSQSelect dialog, where the file,
 * track and options are chosen. CreateTable takes the chosen track's time table and converts each
 * note's tick range to seconds with VSQ.ConvertTimeToSecond. A note whose Sound has two
 * space-separated parts is split into a short first unit and a longer second one. AddUnit applies
 * the dialog options to every unit before adding it: it can blank the text, and for some syllables
 * it inserts a 0.1 s unit in front.
 */
using System;
using System.Windows.Forms;

using TelnoNo.RSTimeTable;
using TelnoNo.Plugins.Bases;
using TelnoNo.Plugins.Extensions.VSQEX.Analyzer;
using TelnoNo.Managers;

namespace TelnoNo.Plugins.Extensions.VSQEX
{
    public class VSQReaderEX : TelnoNoReader
    {
        public VSQReaderEX():base("VSQ-EX", "VSQファイルを読み込む(拡張版)。")
        {
        }

        /// <summary>
        /// TimeTableを作成する。
        /// </summary>
        public override Table CreateTable()
        {
            // Passing null opens the dialog without a preset file.
            return CreateTable(null);
        }


        /// <summary>
        /// VSQ読み込み時の拡張用のコードです。
        /// </summary>
        public Table CreateTable(string _filename)
        {
            // The using block disposes the dialog on every return path.
            using (FormVSQSelect f = new FormVSQSelect())
            {
                f.TableName = ApplicationManager.GetInstance().TimeTableManager.GetNewName();

                if (_filename != null)
                    f.SetFileName(_filename);

                // Cancel, or OK without both a loaded file and a chosen track, produces no table.
                if (f.ShowDialog() != DialogResult.OK)
                    return null;

                if (f.VSQ == null || f.Track == null)
                    return null;

                Table table = new Table();
                table.Name = f.TableName;

                VSQTimeTable timeTable = f.Track.GetTimeTable();
                foreach (VSQTimeUnit timeUnit in timeTable.GetUnits())
                {
                    string[] sounds = timeUnit.Sound.Split(' ');
                    if (sounds.Length == 0)
                        continue;

                    // A single symbol covers the whole note.
                    if (sounds.Length == 1)
                    {
                        Unit unit = new Unit();
                        unit.Start = f.VSQ.ConvertTimeToSecond(timeUnit.Time);
                        unit.End = f.VSQ.ConvertTimeToSecond(timeUnit.Time + timeUnit.Length);
                        unit.Text = timeUnit.Text;
                        unit.Symbol = sounds[0];

                        AddUnit(table, unit, f);
                        continue;
                    }

                    // With two symbols, the first lasts until the earlier of one eighth of the
                    // note or 50 ms after its start, and the second fills the rest. Example: a
                    // start of 1.00 s with the eighth at 1.02 s switches at 1.02; with the eighth
                    // at 1.10 s it switches at 1.05. Any parts after the second are ignored.
                    double start = f.VSQ.ConvertTimeToSecond(timeUnit.Time);
                    double eighth = f.VSQ.ConvertTimeToSecond(timeUnit.Time + timeUnit.Length / 8);
                    double mid = f.VSQ.ConvertTimeToSecond(timeUnit.Time) + 0.05;
                    double change = ((eighth > mid) ? mid : eighth);
                    double end = f.VSQ.ConvertTimeToSecond(timeUnit.Time + timeUnit.Length);

                    Unit unit1 = new Unit();
                    unit1.Start = start;
                    unit1.End = change;
                    unit1.Text = timeUnit.Text;
                    unit1.Symbol = sounds[0];

                    AddUnit(table, unit1, f);

                    Unit unit2 = new Unit();
                    unit2.Start = change;
                    unit2.End = end;
                    // The continuation unit gets "-" as text instead of repeating the lyric.
                    unit2.Text = "-";
                    unit2.Symbol = sounds[1];

                    AddUnit(table, unit2, f);
                }
                return table;
            }
        }

        internal static Table CreateObject(string _filename)
        {
            return new VSQReaderEX().CreateTable(_filename);
           
        }

        /// <summary>
        /// With CorrectCloseMouth on and a Length of at least 0.1, a syllable starting with b, p, m
        /// or w gets a 0.1 s unit in front whose Text and Symbol are the katakana form. The
        /// original unit then starts 0.1 later.
        /// </summary>
        private void AddUnit(Table _table, Unit _unit, FormVSQSelect _config)
        {
            // Text is blanked before the switch, and a blank Text matches no case, so NotReadText
            // also prevents the inserted unit.
            if (_config.NotReadText)
                _unit.Text = "";

            if ((!_config.CorrectCloseMouth) || _unit.Length < 0.1)
            {
                _table.AddUnit(_unit);
                return;
            }

            string symbol = null;
            switch (_unit.Text)
            {
                case "ば":
                    symbol = "バ";
                    break;
                case "び":
                    symbol = "ビ";
                    break;
                case "ぶ":
                    symbol = "ブ";
                    break;
                case "べ":
                    symbol = "ベ";
                    break;
                case "ぼ":
                    symbol = "ボ";
                    break;

                case "ぱ":
                    symbol = "パ";
                    break;
                case "ぴ":
                    symbol = "ピ";
                    break;
                case "ぷ":
                    symbol = "プ";
                    break;
                case "ぺ":
                    symbol = "ペ";
                    break;
                case "ぽ":
                    symbol = "ポ";
                    break;

                case "ま":
                    symbol = "マ";
                    break;
                case "み":
                    symbol = "ミ";
                    break;
                case "む":
                    symbol = "ム";
                    break;
                case "め":
                    symbol = "メ";
                    break;
                case "も":
                    symbol = "モ";
                    break;

                case "わ":
                    symbol = "ワ";
                    break;
                case "を":
                    symbol = "ヲ";
                    break;
            }

            if (symbol != null)
            {
                Unit unitClose = new Unit();
                unitClose.Start =_unit.Start;
                unitClose.End = _unit.Start + 0.1;
                unitClose.Symbol = unitClose.Text = symbol;
                _unit.Start = unitClose.End;

                _table.AddUnit(unitClose);
                _table.AddUnit(_unit);
            }
            else
                _table.AddUnit(_unit);
        }
    }
}
