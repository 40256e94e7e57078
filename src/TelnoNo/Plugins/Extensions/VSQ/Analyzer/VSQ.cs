/*
 * Parses a format-1 Standard MIDI byte stream. It checks the header, scans the first track for
 * tempo and time-signature meta events, and hands every later track body to a Track object along
 * with this instance. The tempo list and the header's ticks-per-quarter value then back
 * ConvertTimeToSecond, which caches its last position so that rising queries carry on from the
 * previous one. ReadNum decodes variable-length delta times and is internal so other analyzer code
 * can share it.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace TelnoNo.Plugins.Extensions.VSQ.Analyzer
{
	class VSQ
	{
		private const string logName = "VSQAnalyzer";

		/// <summary>
		/// Tempo changes from track 0 in file order, each holding an absolute tick and the
		/// microseconds per quarter note; ConvertTimeToSecond relies on this rising order.
		/// </summary>
		private List<TempoUnit> tempos = new List<TempoUnit>();
		private List<BeatUnit> beats = new List<BeatUnit>();

		private List<Track> tracks = new List<Track>();


		/// <summary>
		/// Ticks per quarter note, taken from the header's division word; it is the divisor in
		/// every tick-to-second step.
		/// </summary>
		private short timeUnit;

		public VSQ() { }
		/// <summary>
		/// Throws when loading fails, so an instance built through this constructor holds a parsed
		/// file.
		/// </summary>
		public VSQ(string _filename)
		{
			if (!Load(_filename))
			{
				throw new Exception();
			}
		}

		public VSQ(Stream _stream)
		{
			if (!Load(_stream))
			{
				throw new Exception();
			}
		}
		/// <summary>
		/// Any exception, including a missing file, becomes a false result, and the stream is
		/// closed in either case.
		/// </summary>
		public bool Load(string _filename)
		{
			bool ret = true;
			FileStream fs = null;
			try
			{
				fs = new FileStream(_filename, FileMode.Open, FileAccess.Read);
				ret = Load(fs);
			}
			catch
			{
				ret = false;
			}
			if (fs != null)
			{
				fs.Close();
			}
			return ret;
		}
		/// <summary>
		/// Clears all parsed state and the conversion cache before reading, so a reused instance
		/// never mixes two files, even when this load fails.
		/// </summary>
		public bool Load(Stream _stream)
		{

			Logger log = Logger.GetInstance();
			log.Write(LogLevel.Info, logName, "VSQ Analyzing starts.");

			tempos.Clear();
			tracks.Clear();
			beats.Clear();
			temposBeforeIndex = 0;
			temposBeforeTime = 0;
			temposBeforeSecond = 0;
			byte[] tmp = new byte[4];

			_stream.Read(tmp, 0, 4);
			if (tmp[0] != 'M' || tmp[1] != 'T' || tmp[2] != 'h' || tmp[3] != 'd')
			{
				log.Write(LogLevel.Error, logName, "Illegal chank.");
				return false;
			}

			_stream.Read(tmp, 0, 4);
			int headerSize = BitConverter.ToInt32(ConvertToLittleEndian(tmp, 4), 0);
			if (headerSize != 6)
			{
				log.Write(LogLevel.Error, logName, "Illegal chank length.");
				return false;
			}

			_stream.Read(tmp, 0, 2);
			short format = BitConverter.ToInt16(ConvertToLittleEndian(tmp, 2), 0);
			if (format != 1)
			{
				log.Write(LogLevel.Error, logName, "Illegal format number.");
				return false;
			}

			_stream.Read(tmp, 0, 2);
			short tracksNum = BitConverter.ToInt16(ConvertToLittleEndian(tmp, 2), 0);

			_stream.Read(tmp, 0, 2);
			// A set high bit in the division word selects SMPTE frame timing, which is rejected
			// here; otherwise the remaining bits are the tick count, so 01 E0 gives 480.
			if ((tmp[0] & 0x80) != 0) {
				log.Write(LogLevel.Error, logName, "Illegal time unit setting.");
				return false;
			}
			tmp[0] &= 0x7f;
			timeUnit = BitConverter.ToInt16(ConvertToLittleEndian(tmp, 2), 0);

			for (int i = 0; i < tracksNum; i++)
			{
				_stream.Read(tmp, 0, 4);
				if (tmp[0] != 'M' || tmp[1] != 'T' || tmp[2] != 'r' || tmp[3] != 'k')
				{
					log.Write(LogLevel.Error, logName, "Illegal track chank.");
					return false;
				}

				_stream.Read(tmp, 0, 4);
				int chlen = BitConverter.ToInt32(ConvertToLittleEndian(tmp, 4), 0);
				// Rejects a negative length, and on seekable streams a length beyond the remaining
				// bytes, before the body buffer is allocated.
				if (chlen < 0 || (_stream.CanSeek && chlen > _stream.Length - _stream.Position))
				{
					log.Write(LogLevel.Error, logName, "Illegal track chank length.");
					return false;
				}

				byte[] body = new byte[chlen];
				_stream.Read(body, 0, chlen);

				// Track 0 only feeds the tempo and beat lists and is never added to Tracks, so
				// Tracks[0] is file track 1.
				if (i == 0)
				{
					if (!AnalyzeTrack0(body, chlen))
					{
						return false;
					}
				}
				else
				{
					tracks.Add(new Track(this, i, body, chlen));
				}
			}
			log.Write(LogLevel.Info, logName, "VSQ Analyzing finished.");
			return true;
		}

		/// <summary>
		/// Adds up, for each tempo segment up to _time, its ticks times tempo / (1,000,000 ×
		/// timeUnit). With a tempo of 500000 and a timeUnit of 480, one tick is about 0.00104 s, so
		/// tick 960 is 1.0 s. A negative time or an empty tempo map returns 1.
		/// </summary>
		public double ConvertTimeToSecond(int _time)
		{
			if (_time < 0 || tempos.Count == 0)
				return 1;

			// The cache only moves forward: a query earlier than the previous one restarts the sum
			// from the first tempo entry.
			if (_time < temposBeforeTime)
			{
				temposBeforeIndex = 0;
				temposBeforeTime = 0;
				temposBeforeSecond = 0;
			}

			temposBeforeTime = _time;

			double ret = temposBeforeSecond;

			// Resumes after the last fully summed tempo change, with ret already holding the
			// seconds up to it.
			for (int i = temposBeforeIndex+1; i < tempos.Count; i++)
			{
				if (tempos[i].Time > _time)
				{
					// this is the last scan.
					int ticks = _time - tempos[i - 1].Time;
					double secondsPerTick = (double)tempos[i - 1].Tempo / (1000 * 1000 * (double)timeUnit);
					ret += ticks * secondsPerTick;
					return ret;
				}
				else
				{
					int ticks = tempos[i].Time - tempos[i - 1].Time;
					double secondsPerTick = (double)tempos[i - 1].Tempo / (1000 * 1000 * (double)timeUnit);
					ret += ticks * secondsPerTick;
					temposBeforeIndex = i;
					temposBeforeSecond = ret;
				}
			}

			//scan end
			{
				// The time lies at or past the last tempo change, so the rest of the ticks run at
				// the final tempo.
				int ticks = _time - tempos[tempos.Count - 1].Time;
				double secondsPerTick = (double)tempos[tempos.Count - 1].Tempo / (1000 * 1000 * (double)timeUnit);
				ret += ticks * secondsPerTick;
			}

			return ret;
		}

		public IList<Track> Tracks
		{
			get
			{
				return tracks;
			}
		}

		public short TimeUnit {
			get {
				return timeUnit;
			}
		}
		/// <summary>
		/// File integers are big-endian, so on a little-endian host the bytes are reversed; 00 00
		/// 00 06 becomes 06 00 00 00 and reads as 6.
		/// </summary>
		private byte[] ConvertToLittleEndian(byte[] _data, int _size)
		{
			byte[] ret = new byte[_size];
			for (int i = 0; i < _size; i++)
			{
				if (BitConverter.IsLittleEndian)
				{
					ret[i] = _data[_size - i - 1];
				}
				else
				{
					ret[i] = _data[i];
				}
			}
			return ret;
		}


		class TempoUnit
		{
			public int Time;
			public int Tempo;
		}
		class BeatUnit
		{
			public int Time;
			public byte[] TimeSig = new byte[4];
		}

		/// <summary>
		/// Conversion cache: the index of the last fully summed tempo change, the previous queried
		/// tick, and the seconds up to that change.
		/// </summary>
		int temposBeforeIndex = 0;
		int temposBeforeTime = 0;
		double temposBeforeSecond = 0;
		/// <summary>
		/// Reads events laid out as delta, 0xFF, type, length and data, adding each delta to an
		/// absolute tick. Any event other than track name, tempo, time signature or end-of-track
		/// fails the load, and so does running out of data before end-of-track.
		/// </summary>
		private bool AnalyzeTrack0(byte[] _data, int _size)
		{
			Logger log = Logger.GetInstance();

			int index = 0;
			int time = 0;
			tempos.Clear();

			while (index < _size)
			{
				int offset = ReadNum(_data, ref index, _size);
				if (offset < 0 || index + 2 > _size)
				{
					log.Write(LogLevel.Error, logName, "Unexpected format.(3)");
					return false;
				}
				time += offset;

				if (_data[index++] != 0xff)
				{
					log.Write(LogLevel.Error, logName, "Unexpected format.(1)");
					return false;
				}

				byte status = _data[index++];
				if ((status == 0x03 || status == 0x51 || status == 0x58) && index >= _size)
				{
					log.Write(LogLevel.Error, logName, "Unexpected format.(3)");
					return false;
				}
				if (status == 0x03)//trackname
				{
					int size = _data[index++];
					index += size;
				}
				else if (status == 0x51)//tempo
				{
					int size = _data[index++];
					if (index + size > _size)
					{
						log.Write(LogLevel.Error, logName, "Unexpected format.(3)");
						return false;
					}
					// The three big-endian tempo bytes are stored low byte first, so 07 A1 20
					// becomes 20 A1 07 00 and reads as 500000; other sizes are skipped.
					if (size == 3)
					{
						byte[] tmp = new byte[4];
						for (int i = 0; i < size && i < 4; i++)
						{
							tmp[2-i] = _data[index + i];
						}
						index += size;
						TempoUnit u = new TempoUnit();
						u.Time = time;
						u.Tempo = BitConverter.ToInt32(tmp, 0);
						tempos.Add(u);
					}
					else
					{
						index += size;
					}
				}
				else if (status == 0x58)//beat
				{
					int size = _data[index++];
					if (index + size > _size)
					{
						log.Write(LogLevel.Error, logName, "Unexpected format.(3)");
						return false;
					}
					BeatUnit u = new BeatUnit();
					u.Time = time;
					for (int i = 0; i < size && i < 4; i++)
					{
						u.TimeSig[i] = _data[index + i];
					}
					index += size;
					beats.Add(u);
				}
				else if (status == 0x2f)//eot
				{
					return true;
				}
				else
				{
					log.Write(LogLevel.Error, logName, "Unexpected format.(2)");
					return false;
				}
			}
			log.Write(LogLevel.Error, logName, "Unexpected format.(3)");
			return false;
		}

		/// <summary>
		/// Each byte adds seven bits, most significant group first, and a set high bit means
		/// another byte follows; 81 00 gives 1&lt;&lt;7 = 128. Returns -1 if the data ends or a
		/// fifth byte is needed.
		/// </summary>
		internal static int ReadNum(byte[] _data, ref int _index, int _size)
		{
			byte[] tmp = new byte[4];
			int cnt = 0;

			byte rd;
			do
			{
				if (_index >= _size || cnt >= 4)
				{
					return -1;
				}
				rd = _data[_index++];
				tmp[cnt++] = (byte)(rd & 0x7f);
			}
			while((rd & 0x80)!=0);
			int ret = 0;
			for (int i = 0; i < cnt; i++)
			{
				ret += (tmp[cnt - i - 1] << 7 * i);
			}
			return ret;
		}
	}
}
