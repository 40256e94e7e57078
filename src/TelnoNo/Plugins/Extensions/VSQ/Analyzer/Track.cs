/*
 * Reads one VSQ track from MIDI-style event bytes and turns it into a sorted table of timed sung
 * notes. The constructor runs three steps in a fixed order. LoadText gathers the track's text
 * events into body. BuildSections parses body as [section] key=value lines. BuildTimeTable builds
 * VSQTimeUnit entries from the EventList section, and the VSQ reader turns their ticks into
 * seconds.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;
using System.Data;
using System.Windows.Forms;

namespace TelnoNo.Plugins.Extensions.VSQ.Analyzer
{
	class Track
	{
		private const string logName = "TrackAnalyzer";

		private int id;
		private VSQ reader;
		private string name = "";
		private string body = "";
		/// <summary>
		/// Maps each section name to its key/value pairs; a key repeated within one section keeps
		/// its last value.
		/// </summary>
		private Dictionary<string, Dictionary<string, string>> sections = new Dictionary<string, Dictionary<string, string>>();
		private VSQTimeTable timeTable = new VSQTimeTable();

		public Track(VSQ _reader, int _n, byte[] _data, int _size)
		{
			reader = _reader;
			id = _n;
			LoadText(_data, _size);
			// The order matters: BuildSections parses the body that LoadText set, and
			// BuildTimeTable reads those sections.
			BuildSections();
			BuildTimeTable();

			GC.Collect();
		}

		/// <summary>
		/// Returns the earliest tick, or -1 when the table is empty; tick-0 events are never added,
		/// so this is the first nonzero tick.
		/// </summary>
		public int GetStartTime()
		{
			IList<int> times = timeTable.GetTimes();

			if (times.Count <= 0)
			{
				return -1;
			}

			return times[0];
		}

		/// <summary>
		/// Returns the last unit's tick plus its Length, in seconds. An EOS unit has Length 0, so
		/// when EOS at 1920 comes last, only 1920 is converted.
		/// </summary>
		public double GetLength()
		{
			IList<VSQTimeUnit> units = timeTable.GetUnits();

			if (units.Count <= 0)
			{
				return 0;
			}

			return Reader.ConvertTimeToSecond(units[units.Count - 1].Time + units[units.Count - 1].Length);
		}

		public IList<string> GetSectionNames()
		{
			return new List<string>(sections.Keys);
		}

		public VSQTimeTable GetTimeTable()
		{
			return timeTable;
		}

		public IDictionary<string, string> GetSection(string _section)
		{
			if (sections.ContainsKey(_section))
			{
				return sections[_section];
			}

			return null;
		}

		public string Name
		{
			get
			{
				return name;
			}
		}

		public int ID
		{
			get
			{
				return id;
			}
		}

		public VSQ Reader
		{
			get
			{
				return reader;
			}
		}

		public string Body
		{
			get
			{
				return body;
			}
		}

		/// <summary>
		/// Each event starts with a number handled by VSQ.ReadNum and then an opcode byte. A text
		/// meta event (0xFF 0x01) has its first 8 bytes, shaped like ID:0000:, skipped and the rest
		/// appended to data. 0xFF 0x03 sets name, and 0xFF 0x2F or 0xB0 ends the scan.
		/// </summary>
		private bool LoadText(byte[] _data, int _size)
		{
			Logger logger = Logger.GetInstance();

			byte[] data = new byte[_size];
			int dataPtr = 0;
			int index;

			for (index = 0; index < _size; index++)
			{
				data[index] = 0x00;
			}

			index = 0;

			while (index < _size)
			{
				VSQ.ReadNum(_data, ref index, _size);

				byte opcode = _data[index++];

				if (opcode == 0xFF)
				{
					byte metacode = _data[index++];

					if (metacode == 0x03)
					{
						// The length is one byte, so one text event holds at most 255 bytes.
						int len = _data[index++];

						name = Encoding.GetEncoding("SJIS").GetString(_data, index, len);

						index += len;
					}
					else if (metacode == 0x01)
					{
						int len = _data[index++];

						int skipLen = "ID:0000:".Length;

						Buffer.BlockCopy(_data, index + skipLen, data, dataPtr, len - skipLen);
						dataPtr += (len - skipLen);

						index += len;
					}
					else if (metacode == 0x2F)
					{
						// EndOfTrack: the text read so far is the body, also when no control change came.
						body = Encoding.GetEncoding("Shift-JIS").GetString(data, 0, dataPtr);
						return true;
					}
					else
					{
						// Unexpected
						logger.Write(LogLevel.ERROR, logName, "Unexpected format.(1)");
						return false;
					}
				}
				else if (opcode == 0xB0)
				{
					body = Encoding.GetEncoding("Shift-JIS").GetString(data);
					return true;
				}
			}

			// Reached when the bytes run out before an end event; body stays empty.
			logger.Write( LogLevel.ERROR, logName, "Unexpected format.(2)"); 
			return false;
		}

		/// <summary>
		/// A line containing ']' starts a section named by the line with its brackets removed.
		/// Other lines split at the first '=' into a key and value for the current section. Lines
		/// with no '=' are dropped.
		/// </summary>
		private bool BuildSections()
		{
			string secName = "";

			System.IO.StringReader read = new System.IO.StringReader(body);
			string val;

			while ((val = read.ReadLine()) != null)
			{
				if (Regex.IsMatch(val, @"\[*]"))
				{
					secName = val.Replace("[", "").Replace("]", "");

					if (!sections.ContainsKey(secName))
					{
						sections.Add(secName, new Dictionary<string, string>());
					}
				}
				else
				{
					string[] valItems = val.Split("=".ToCharArray(), 2);

					if (valItems.Length == 2)
					{
						if (sections[secName].ContainsKey(valItems[0]))
						{
							sections[secName][valItems[0]] = valItems[1];
						}
						else
						{
							sections[secName].Add(valItems[0], valItems[1]);
						}
					}
				}
			}

			return true;
		}

		/// <summary>
		/// EventList keys are ticks, and values are EOS or ID#n. An ID entry takes Length and
		/// LyricHandle from section ID#n. The first two comma fields of the handle's L0 line, with
		/// quotes removed, become Text and Sound, and any lookup or split failure drops that note.
		/// </summary>
		private bool BuildTimeTable()
		{
			IDictionary<string, string> evntSec = GetSection("EventList");
			VSQTimeUnit unit = null;

			foreach (KeyValuePair<string, string> evnt in evntSec)
			{
				int time = Convert.ToInt32(evnt.Key);

				if (time == 0)
				{
					continue;
				}

				unit = new VSQTimeUnit();
				unit.Time = time;

				if (evnt.Value == "EOS")
				{
					unit.Type = VSQTimeUnit.UnitType.EOS;
				}
				else
				{
					string id = evnt.Value.Substring("ID#".Length);

					string handle = "";

					try
					{
						IDictionary<string, string> idSec = GetSection("ID#" + id);
						unit.Length = Convert.ToInt32(idSec["Length"]);

						handle = idSec["LyricHandle"];

						IDictionary<string, string> ldSec = GetSection(handle);

						string[] param = ldSec["L0"].Split(",".ToCharArray(), 3);

						unit.Text = param[0].Replace("\"", "");
						unit.Sound = param[1].Replace("\"", "");
					}
					catch{
						unit = null;
					}
				}

				if(unit != null){
					// The table rejects a repeated tick, so the first unit added at that tick
					// wins.
					timeTable.Add(unit);
				}
			}

			return true;
		}

		public override string ToString()
		{
			return string.Format("{0} - {1}", id.ToString(), name);
		}
	}
}
