/*
 * Turns one track's raw event bytes into a name, a text body of bracketed sections holding
 * key=value lines, and a time table of notes. The constructor runs the steps in a fixed order.
 * LoadText collects text from meta events into body. BuildSections splits body into one dictionary
 * per section. BuildTimeTable reads the EventList section and the sections its entries point to.
 * If LoadText fails, body stays empty, so no sections or units are built.
 */
using System.Text.RegularExpressions;
using System.Text;
using System.Collections.Generic;
using System;
using System.IO;

namespace TelnoNo.Plugins.Extensions.VSQEX.Analyzer {
	internal class Track {
		private const string logName = "TrackAnalyzer";

		private int id;
		private VSQ reader;

		private string name = "";
		private string body = "";

		/// <summary>
		/// Maps each section name to its keys and values; a key repeated within a section keeps its
		/// last value.
		/// </summary>
		private Dictionary<string, Dictionary<string, string>> sections = new Dictionary<string, Dictionary<string, string>>();

		private VSQTimeTable timeTable = new VSQTimeTable();

		public Track( VSQ _reader, int _n, byte[] _data, int _size ) {
			this.reader = _reader;
			this.id = _n;

			// The results of the three steps are not checked; each step works on what the step
			// before it left.
			this.LoadText( _data, _size );
			this.BuildSections();
			this.BuildTimeTable();
			GC.Collect();
		}

		public int GetStartTime() {
			// Times come back in ascending order, so the first one is the earliest event; -1 marks
			// an empty table.
			IList<int> times = this.timeTable.GetTimes();
			if ( times.Count <= 0 )
				return -1;

			return times[0];
		}
		public double GetLength() {
			IList<VSQTimeUnit> units = this.timeTable.GetUnits();
			if ( units.Count <= 0 )
				return 0.0;
			
			// This is the end clock of the last unit in time order: Time 1920 with Length 480
			// gives 2400, which the reader turns into seconds.
			int clock = units[units.Count - 1].Time + units[units.Count - 1].Length;
			
			return this.reader.ConvertTimeToSecond( clock );
		}
		
		public IList<string> GetSectionNames() {
			return new List<string>( this.sections.Keys );
		}
		public VSQTimeTable GetTimeTable() {
			return this.timeTable;
		}
		public IDictionary<string, string> GetSection( string _section ) {
			if ( this.sections.ContainsKey( _section ) )
				return this.sections[_section];
			
			return null;
		}
		
		public string Name {
			get { return this.name; }
		}
		public int ID {
			get { return this.id; }
		}
		public VSQ Reader {
			get { return this.reader; }
		}
		public string Body {
			get { return this.body; }
		}

		private bool LoadText( byte[] _data, int _size ) {
			Logger logger = Logger.GetInstance();
			
			if ( _data == null || _size < 0 || _size > _data.Length ) {
				logger.Write( LogLevel.Warn, logName, "Unexpected format.(3)" );
				return false;
			}
			
			byte[] bodyByte = new byte[_size];
			
			int bodyIndex = 0;
			for ( int i = 0; i < _size; i++ )
				bodyByte[i] = 0;
			
			int index = 0;
			// Each event is a variable-length delta time followed by an event byte; 0xFF is a meta
			// event, and 0xB0 or the end of track ends the text.
			while ( index < _size ) {
				VSQ.ReadNum( _data, ref index, _size );
				
				if ( index < 0 || index >= _size )
					break;
				
				byte firstByte = _data[index++];

				if ( firstByte == 0xff ) {
					if ( index >= _size )
						break;
					byte secondByte = _data[index++];
					if ( secondByte == 0x03 ) {
						if ( index >= _size )
							break;
						// The length is a single byte, so a name is at most 255 bytes.
						int trackNameLen = _data[index++];
						
						if ( index + trackNameLen > _size ) {
							logger.Write( LogLevel.Warn, logName, "Unexpected format.(3)" );
							return false;
						}
						
						this.name = Encoding.GetEncoding( "SJIS" ).GetString( _data, index, trackNameLen );
						index += trackNameLen;
					} else if ( secondByte == 0x01 ) {
						if ( index >= _size )
							break;
						int textLen = _data[index++];
						// Each text event starts with an eight-character prefix that is dropped,
						// so a 20-byte text adds 12 bytes to the body.
						int skipLen = "ID:0000:".Length;
						
						if ( textLen < skipLen || index + textLen > _size ||
							bodyIndex + ( textLen - skipLen ) > bodyByte.Length ) {
							logger.Write( LogLevel.Warn, logName, "Unexpected format.(3)" );
							return false;
						}
						
						Buffer.BlockCopy( _data, index + skipLen, bodyByte, bodyIndex, textLen - skipLen);
						
						bodyIndex += textLen - skipLen;
						index += textLen;
					} else if ( secondByte == 0x2f ) {
						// End of track: the text read so far is the body, also when no 0xB0 came.
						this.body = Encoding.GetEncoding( "Shift-JIS" ).GetString( bodyByte, 0, bodyIndex );
						return true;
					} else {
						logger.Write( LogLevel.Warn, logName, "Unexpected format.(1)" );
						return false;
					}
				} else if ( firstByte == 0xb0 ) {
					this.body = Encoding.GetEncoding( "Shift-JIS" ).GetString( bodyByte );
					return true;
				}
			}
			logger.Write( LogLevel.Warn, logName, "Unexpected format.(2)" );
			return false;
		}

		private bool BuildSections() {
			string currentSectionName = "";
			
			StringReader reader = new StringReader( this.body );
			string line;
			
			while ( ( line = reader.ReadLine() ) != null ) {
				// The pattern matches any line that contains a ']', and that line becomes a header
				// with all brackets removed; a header seen again reuses its dictionary.
				if ( Regex.IsMatch( line, @"\[*\]" ) ) {
					currentSectionName = line.Replace( "[", "" ).Replace( "]", "" );
					if ( !this.sections.ContainsKey( currentSectionName ) )
						this.sections.Add( currentSectionName, new Dictionary<string, string>() );
				} else {
					// Splits only at the first '=', so values may contain '='; lines without '='
					// are ignored.
					string[] words = line.Split( "=".ToCharArray(), 2 );
					if ( words.Length == 2 ) {
						if ( this.sections[currentSectionName].ContainsKey( words[0] ) )
							this.sections[currentSectionName][words[0]] = words[1];
						else
							this.sections[currentSectionName].Add( words[0], words[1] );
					}
				}
			}
			
			return true;
		}
		private bool BuildTimeTable() {
			IDictionary<string, string> eventListSection = this.GetSection( "EventList" );
			if ( eventListSection == null )
				return false;
			
			foreach ( KeyValuePair<string, string> pair in eventListSection ) {
				// EventList keys are clock times; the entry at time 0 is skipped.
				int time = Convert.ToInt32( pair.Key );
				if ( time == 0 )
					continue;
				
				VSQTimeUnit t = new VSQTimeUnit();
				
				t.Time = time;
				if ( pair.Value == "EOS" ) {
					t.Type = VSQTimeUnit.UnitType.EOS;
				} else {
					// A value like ID#0001 leads to the section ID#0001, whose Length and
					// LyricHandle entries are read; L0 of the handle section gives the text and
					// sound as its first two comma fields with quotes removed.
					string ID = pair.Value.Substring( "ID#".Length );
					string lyricHandleID = "";
					
					try {
						IDictionary<string, string> idSection = this.GetSection( "ID#" + ID );
						t.Length = Convert.ToInt32( idSection["Length"] );
						lyricHandleID = idSection["LyricHandle"];
						
						IDictionary<string, string> lyricHandleSection = this.GetSection( lyricHandleID );
						string[] param = lyricHandleSection["L0"].Split( ",".ToCharArray(), 3 );
						t.Text	= param[0].Replace( "\"", "" );
						t.Sound = param[1].Replace( "\"", "" );

					} catch {
						// A missing section or key, or a bad number, drops only this event and not
						// the whole track.
						t = null;
					}
				}
				
				// The table refuses a second unit at a time that is already taken.
				if ( t != null )
					this.timeTable.Add( t );
			}
			return true;
		}

		public override string ToString() {
			return string.Format( "{0} - {1}", this.id.ToString(), this.name );
		}
	}
}
