using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace TelnoNo.Analyzer
{
	/// <summary>
	/// One track of a .vsq file: its name, its text split into [sections] of key=value lines, and
	/// the note table built from [EventList].
	/// </summary>
	class Track
	{
		private int id;
		private VSQReader reader;
		private string name = "";
		private string body = "";
		private Dictionary<string, Dictionary<string, string>> sections = new Dictionary<string, Dictionary<string, string>>();
		private TimeTable timeTable = new TimeTable();

		/// <summary>
		/// Throws when the track's text can't be read or holds no [EventList].
		/// </summary>
		public Track(VSQReader _reader, int _n, byte[] _data, int _size)
		{
			reader = _reader;
			id = _n;
			if (!LoadText(_data, _size))
			{
				throw new Exception();
			}
			BuildSections();
			BuildTimeTable();
		}

		/// <summary>
		/// End of the last note in seconds, 0 without notes.
		/// </summary>
		public double GetLength()
		{
			IList<TimeTable.Unit> units = timeTable.GetUnits();
			if (units.Count <= 0)
			{
				return 0;
			}
			TimeTable.Unit last = units[units.Count - 1];
			return (last.Time + last.Length) * reader.GetSecondPerTime();
		}

		public TimeTable GetTimeTable()
		{
			return timeTable;
		}

		public VSQReader Reader
		{
			get { return reader; }
		}

		/// <summary>
		/// Joins the text events (each after its 8-character "DM:0000:" prefix) up to the first
		/// event that is not a meta event, or the end of the track.
		/// </summary>
		private bool LoadText(byte[] _data, int _size)
		{
			byte[] data = new byte[_size];
			int dataPtr = 0;
			int index = 0;
			int skipLen = "DM:0000:".Length;
			Encoding sjis = Encoding.GetEncoding("Shift_JIS");

			while (index < _size)
			{
				if (VSQReader.ReadNum(_data, ref index, _size) < 0 || index >= _size)
				{
					return false;
				}
				if (_data[index++] != 0xFF)
				{
					break;
				}
				if (index >= _size)
				{
					return false;
				}
				byte metacode = _data[index++];
				int len = VSQReader.ReadNum(_data, ref index, _size);
				if (len < 0 || index + len > _size)
				{
					return false;
				}
				if (metacode == 0x03)
				{
					name = sjis.GetString(_data, index, len);
				}
				else if (metacode == 0x01 && len > skipLen)
				{
					Buffer.BlockCopy(_data, index + skipLen, data, dataPtr, len - skipLen);
					dataPtr += len - skipLen;
				}
				else if (metacode == 0x2F)
				{
					break;
				}
				index += len;
			}
			body = sjis.GetString(data, 0, dataPtr);
			return true;
		}

		private void BuildSections()
		{
			string secName = "";
			System.IO.StringReader read = new System.IO.StringReader(body);
			string val;

			while ((val = read.ReadLine()) != null)
			{
				if (Regex.IsMatch(val, @"^\[.*\]$"))
				{
					secName = val.Substring(1, val.Length - 2);
					if (!sections.ContainsKey(secName))
					{
						sections.Add(secName, new Dictionary<string, string>());
					}
				}
				else
				{
					string[] valItems = val.Split("=".ToCharArray(), 2);
					if (valItems.Length == 2 && sections.ContainsKey(secName))
					{
						sections[secName][valItems[0]] = valItems[1];
					}
				}
			}
		}

		/// <summary>
		/// One unit per note of [EventList] ("tick=ID#nnnn" with Length and LyricHandle, whose L0
		/// gives the lyric and the phonemes), and an EOS unit at the end. Events at tick 0 (the
		/// singer) and events that are not notes are skipped.
		/// </summary>
		private void BuildTimeTable()
		{
			Dictionary<string, string> evntSec = sections["EventList"];

			foreach (KeyValuePair<string, string> evnt in evntSec)
			{
				int time = Convert.ToInt32(evnt.Key);
				if (time == 0)
				{
					continue;
				}

				TimeTable.Unit unit = new TimeTable.Unit();
				unit.Time = time;

				if (evnt.Value == "EOS")
				{
					unit.Type = TimeTable.Unit.UnitType.EOS;
				}
				else
				{
					try
					{
						Dictionary<string, string> idSec = sections[evnt.Value];
						unit.Length = Convert.ToInt32(idSec["Length"]);
						string[] param = sections[idSec["LyricHandle"]]["L0"].Split(",".ToCharArray(), 3);
						unit.Text = param[0].Replace("\"", "");
						unit.Sound = param[1].Replace("\"", "");
					}
					catch
					{
						unit = null;
					}
				}

				if (unit != null)
				{
					timeTable.Add(unit);
				}
			}
		}

		public override string ToString()
		{
			return string.Format("{0} - {1}", id.ToString(), name);
		}
	}
}
