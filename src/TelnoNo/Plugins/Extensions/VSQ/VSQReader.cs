/*
 * Plugin reader that builds a timing table from a VSQ track chosen in a dialog. CreateTable shows
 * FormVSQSelect and returns null if it is cancelled or nothing is selected. It then turns each
 * note into one or more table units, with start and end converted from ticks to seconds. Plugin
 * settings are saved and loaded through Config.
 */
using System;
using TelnoNo.Plugins.Extensions.VSQ.Analyzer;
using TelnoNo.RSTimeTable;
using TelnoNo.Managers;

namespace TelnoNo.Plugins.Extensions.VSQ
{
	public class VSQReader : Bases.TelnoNoReader
	{
		/// <summary>
		/// True only when symbol exactly equals one of the listed phoneme strings.
		/// </summary>
		private bool isVowel(string symbol){
			string[] vowels = {"a","i","M","e","o","V","{","Q@","@r","@","aI","aU","i:","I","I@","U","u:","U@","e","eI","e@","Q","O:","OI","O@","@U"};
			int i;
			for (i = 0;i<vowels.Length;i++) {
				if(symbol==vowels[i]){
					break;
				}
			}
			if (i<vowels.Length) {
				return true;
			}
			return false;
		}
		public VSQReader() : base( "VSQ", "VSQファイルを読み込む。" ){
			Config.GetIncetance();
		}

		public override TelnoNo.RSTimeTable.Table CreateTable()
		{
			return CreateTable(null);
		}
		public RSTimeTable.Table CreateTable(string _filename)
		{
			using (FormVSQSelect dialog = new FormVSQSelect())
			{
				dialog.TableName = Managers.ApplicationManager.GetInstance().TimeTableManager.GetNewName();

				if (_filename != null)
				{
					dialog.SetFileName(_filename);
				}

				if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
				{
					return null;
				}

				if (dialog.VSQ == null || dialog.Track == null)
				{
					return null;
				}

				Table table = new Table();
				table.Name = dialog.TableName;

				VSQTimeTable src = dialog.Track.GetTimeTable();

				foreach (VSQTimeUnit unit in src.GetUnits())
				{
					// In this mode each note becomes one unit whose symbol is its lyric text;
					// otherwise Sound is split at spaces into phonemes.
					if (dialog.SymbolEQText)
					{
						Unit tableUnit = new Unit();

						tableUnit.Start = dialog.VSQ.ConvertTimeToSecond(unit.Time);
						tableUnit.End = dialog.VSQ.ConvertTimeToSecond(unit.Time + unit.Length);

						tableUnit.Text = tableUnit.Symbol = unit.Text;

						table.AddUnit(tableUnit);
					}
					else
					{
						string[] symbols = unit.Sound.Split(new char[] {' '});

						if (symbols.Length == 0){
							continue;
						}

						// An empty Sound splits into a single empty string and produces no unit.
						if (symbols.Length == 1 && symbols[0] != "")
						{
							Unit tableUnit = new Unit();
							tableUnit.Start = dialog.VSQ.ConvertTimeToSecond(unit.Time);
							tableUnit.End = dialog.VSQ.ConvertTimeToSecond(unit.Time + unit.Length);

							tableUnit.Start = dialog.VSQ.ConvertTimeToSecond(unit.Time);
							tableUnit.Text = unit.Text;
							tableUnit.Symbol = symbols[0];

							// When the plain add returns false, the unit is added again through
							// the overload with true.
							if (!table.AddUnit(tableUnit))
							{
								table.AddUnit(tableUnit, true);
							}
						} else if (symbols.Length > 1 && symbols[0] != "") {
							int i;
							int vcnt=0,ccnt=0;
							for (i = 0;i<symbols.Length;i++) {
								if(isVowel(symbols[i])){
									vcnt++;
								}else{
									ccnt++;
								}
							}
							// With several phonemes, each consonant gets one eighth of the note's
							// duration, capped at 0.05 s, and the vowels share the rest equally.
							// For example, a 0.4 s note sung as k a gives dif 0.05, so k lasts
							// 0.05 s and a lasts 0.35 s. A 0.2 s note gives 0.025 s and 0.175 s.
							double dif = (dialog.VSQ.ConvertTimeToSecond(unit.Time + unit.Length) - dialog.VSQ.ConvertTimeToSecond(unit.Time))/8;
							if(dif>0.05){
								dif = 0.05;
							}
							double time = dialog.VSQ.ConvertTimeToSecond(unit.Time);
							double v_per_len = ( dialog.VSQ.ConvertTimeToSecond(unit.Time + unit.Length) - dialog.VSQ.ConvertTimeToSecond(unit.Time) -dif*ccnt) / vcnt;
							for(i=0;i<symbols.Length;i++) {
								Unit tableUnit = new Unit();
								tableUnit.Start = time;
								if(isVowel(symbols[i])){
									tableUnit.End   = time + v_per_len;
								}else{
									tableUnit.End   = time + dif;
								}
								// Each phoneme starts where the previous one ended.
								time = tableUnit.End;
								
								tableUnit.Text = unit.Text;
								tableUnit.Symbol = symbols[i];
								
								if (!table.AddUnit(tableUnit))
								{
									table.AddUnit(tableUnit, true);
								}
							}
						}
					}
				}

				return table;
			}
		}

		internal static Table CreateObject(string _filename)
		{
			return new VSQReader().CreateTable(_filename);
		}

		public override bool HasPluginConfig()
		{
			return true;
		}

		public override bool SavePluginConfig(string _filename)
		{
			return Config.Save(_filename);
		}

		public override bool LoadPluginConfig(string _filename)
		{
			return Config.Load(_filename);
		}
	}
}
