/*
 * Parses a format-1 Standard MIDI File into a tempo map and a list of tracks, and converts tick
 * positions to seconds. Load checks the MThd header, then reads each MTrk chunk whole. The first
 * chunk goes to AnalyzeTrack0, which fills tempos and timeSig from its meta events; every later
 * chunk becomes a Track built with this object. ConvertTimeToSecond walks tempos using timeUnit
 * and caches how far it got, so ascending queries resume instead of restarting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace TelnoNo.Plugins.Extensions.VSQEX.Analyzer
{
    internal class VSQ
    {
        /// <summary>
        /// One tempo change: Time is the absolute tick where it takes effect, and Tempo is the
        /// microseconds per quarter note from the tempo meta event.
        /// </summary>
        class TempoUnit
        {
            public int Time;
            public int Tempo;
        }

        private const string logName = "VSQAnalyzer";

        List<TempoUnit>  tempos = new List<TempoUnit>();
        List<Track> tracks = new List<Track>();

        /// <summary>
        /// Ticks per quarter note, taken from the header's division word; ConvertTimeToSecond
        /// divides by it.
        /// </summary>
        short timeUnit = 0;
        /// <summary>
        /// Up to four bytes of the time-signature meta event at tick 0, kept in file order.
        /// </summary>
        byte[] timeSig = new byte[4];

        /// <summary>
        /// Cache for ConvertTimeToSecond: the index of the last tempo span fully summed, the
        /// seconds reached at that tempo's Time, and the last tick asked for.
        /// </summary>
        int temposBeforeIndex = 0;
        int temposBeforeTime = 0;
        double temposBeforeSecond = 0;

        public VSQ()
        {
        }

        /// <summary>
        /// Throws a plain Exception when Load returns false, so construction only succeeds for a
        /// file that parsed.
        /// </summary>
        public VSQ(string _filename)
        {
            if (!Load(_filename))
                throw new Exception();
        }

        public VSQ(Stream _stream)
        {
            if (!Load(_stream))
                throw new Exception();
        }

        /// <summary>
        /// Opens the file read-only and delegates to Load(Stream); any exception from opening or
        /// parsing yields false, and the stream is closed either way.
        /// </summary>
        public bool Load(string _filename)
        {
            bool returned = true;
            FileStream fs = null;
            try
            {
                fs = new FileStream(_filename, FileMode.Open, FileAccess.Read);
                returned = Load(fs);
            }
            catch
            {
                returned = false;
            }
            if(fs != null)
                fs.Close();
            return returned;
        }

        public bool Load(Stream _stream)
        {
            Logger logger = Logger.GetInstance();

            logger.Write(LogLevel.Information, logName, "VSQ Analyzing starts.");

            // Reset the tempo map, tracks and conversion cache left by any earlier load.
            tempos.Clear();
            tracks.Clear();
            temposBeforeIndex = 0;
            temposBeforeTime = 0;
            temposBeforeSecond = 0;

            int i;
            byte[] buff = new byte[4];

            _stream.Read(buff, 0, 4);
            if (buff[0] != 'M' || buff[1] != 'T' || buff[2] != 'h' || buff[3] != 'd')
            {
                logger.Write(LogLevel.Error, logName, "Illegal chank.");
                return false;
            }

            _stream.Read(buff, 0, 4);
            // The file stores integers big-endian, so bytes 00 00 00 06 become 6 only after
            // reordering.
            int headerLength = BitConverter.ToInt32(ConvertToLittleEndian(buff, 4), 0);
            if (headerLength != 6)
            {
                logger.Write(LogLevel.Error, logName, "Illegal chank length.");
                return false;
            }

            _stream.Read(buff, 0, 2);
            short format = BitConverter.ToInt16(ConvertToLittleEndian(buff,2),0);
            if (format != 1)
            {
                logger.Write(LogLevel.Error, logName, "Illegal format number.");
                return false;
            }
            
            _stream.Read(buff, 0, 2);
            short ntrks = BitConverter.ToInt16(ConvertToLittleEndian(buff, 2), 0);

            _stream.Read(buff, 0, 2);
            // A set high bit in the division word means SMPTE frame timing rather than ticks per
            // quarter note, which ConvertTimeToSecond cannot use.
            if ((buff[0] & 0x80) != 0)
            {
                logger.Write(LogLevel.Error, logName, "Illegal time unit setting.");
                return false;
            }
            buff[0] &= 0x7f;

            timeUnit = BitConverter.ToInt16(ConvertToLittleEndian(buff, 2), 0);

            for (i = 0; i < ntrks; i++)
            {
                _stream.Read(buff, 0, 4);
                if (buff[0] != 'M' || buff[1] != 'T' || buff[2] != 'r' || buff[3] != 'k')
                {
                    logger.Write(LogLevel.Error, logName, "Illegal track chank.");
                    return false;
                }
                _stream.Read(buff, 0, 4);
                int length = BitConverter.ToInt32(ConvertToLittleEndian(buff, 4), 0);
                // A negative length, or on a seekable stream one longer than the bytes left, is
                // rejected before the body buffer is allocated.
                if (length < 0 || (_stream.CanSeek && length > _stream.Length - _stream.Position))
                {
                    logger.Write(LogLevel.Error, logName, "Illegal track chank length.");
                    return false;
                }
                byte[] bodyBuff = new byte[length];
                // A stream may hand over fewer bytes a call, so it is read until the chunk is whole.
                int read = 0, n;
                while (read < length && (n = _stream.Read(bodyBuff, read, length - read)) > 0)
                    read += n;

                // The first track holds the tempo map; later ones become Track objects numbered
                // from 1 in file order.
                if (i == 0)
                {
                    if (!AnalyzeTrack0(bodyBuff, length))
                        return false;
                }
                else
                    tracks.Add(new Track(this, i, bodyBuff, length));
            }

            logger.Write(LogLevel.Information, logName, "VSQ Analyzing finished.");
            return true;
        }

        /// <summary>
        /// Sums, for each tempo span, ticks × Tempo / 1,000,000 / timeUnit, counted from the first
        /// tempo's Time; a negative tick or an empty tempo map gives 1.0. Example: timeUnit 480,
        /// tempo 500000 at tick 0 and 250000 at 960; tick 1440 gives 960 × 0.5/480 = 1.0 plus 480 ×
        /// 0.25/480 = 0.25, so 1.25 s.
        /// </summary>
        public double ConvertTimeToSecond(int _time)
        {
            if (_time < 0 || tempos.Count == 0)
                return 1.0;

            // A query earlier than the previous one invalidates the cache, so conversion restarts
            // from the first tempo.
            if (_time < temposBeforeTime)
            {
                temposBeforeIndex = 0;
                temposBeforeTime = 0;
                temposBeforeSecond = 0;
            }
            temposBeforeTime = _time;

            double second = temposBeforeSecond;

            for (int i = temposBeforeIndex + 1; ; i++)
            {
                if (i >= tempos.Count)
                {
                    int rest = _time - tempos[tempos.Count - 1].Time;
                    double secondsPerTick = tempos[tempos.Count - 1].Tempo / 1000000.0 / timeUnit;
                    second += rest * secondsPerTick;

                    break;
                }
                // The target lies inside the span started by tempos[i - 1]; only part of that span
                // is added, and it is not cached.
                if (tempos[i].Time > _time)
                {
                    int rest = _time - tempos[i - 1].Time;
                    double secondsPerTick = tempos[i - 1].Tempo / 1000000.0 / timeUnit;
                    second += rest * secondsPerTick;

                    break;
                }

                // The whole span is crossed: add it and record the progress so the next ascending
                // query can skip it.
                int span = tempos[i].Time - tempos[i - 1].Time;
                double spanSecondsPerTick = tempos[i - 1].Tempo / 1000000.0 / timeUnit;
                second += span * spanSecondsPerTick;

                temposBeforeIndex = i;
                temposBeforeSecond = second;
            }

            return second;
        }

        public IList<Track> Tracks
        {
            get { return tracks; }
        }

        public short TimeUnit
        {
            get { return timeUnit; }
        }

        /// <summary>
        /// Returns the stored array itself, so any change a caller makes alters this object's time
        /// signature.
        /// </summary>
        public byte[] TimeSig
        {
            get { return timeSig; }
        }

        /// <summary>
        /// Reverses the first _size bytes on a little-endian host so BitConverter reads the file's
        /// big-endian order; on a big-endian host it only copies them.
        /// </summary>
        private byte[] ConvertToLittleEndian(byte[] _data, int _size)
        {
            byte[] dest = new byte[_size];
            for (int i = 0; i < _size; i++)
            {
                if (BitConverter.IsLittleEndian)
                    dest[i] = _data[_size - i - 1];
                else
                    dest[i] = _data[i];
            }

            return dest;
        }

        /// <summary>
        /// Walks the meta events of the tempo track using delta times accumulated into time. Only
        /// track name, tempo, time signature and end-of-track are accepted; any other event fails
        /// the parse.
        /// </summary>
        private bool AnalyzeTrack0(byte[] _data, int _size)
        {
            Logger logger = Logger.GetInstance();

            int i = 0;
            int time = 0;

            tempos.Clear();
            while (i < _size)
            {
                // Delta time since the previous event, added to time to get this event's absolute
                // tick.
                int sa = ReadNum(_data, ref i, _size);
                time += sa;

                if (_data[i++] != 0xff)
                {
                    logger.Write(LogLevel.Error, logName, "Unexpected format.(1)");
                    return false;
                }
                byte metaType = _data[i++];

                if (metaType == 0x03)
                {
                    // Track name: its one-byte length and its text are skipped.
                    int size = _data[i++];
                    i += size;
                }
                else if (metaType == 0x51)
                {
                    int size = _data[i++];
                    // The three big-endian tempo bytes are written reversed into buf[2], buf[1],
                    // buf[0] with buf[3] left zero, so on a little-endian host 07 A1 20 reads as
                    // 500000.
                    if (size == 3)
                    {
                        byte[] buf = new byte[4];
                        for (int j = 0; j < size && j < 4; j++)
                        {
                            buf[2 - j] = _data[i + j];
                        }
                        i += size;

                        TempoUnit tu = new TempoUnit();
                        tu.Time = time;
                        tu.Tempo = BitConverter.ToInt32(buf, 0);

                        tempos.Add(tu);
                    }
                    else
                        i += size;
                }
                else if (metaType == 0x58)
                {
                    int size = _data[i++];
                    // Only a time signature at tick 0 is kept; later ones are stepped over.
                    if (time == 0)
                    {
                        for (int j = 0; j < size && j < 4; j++)
                        {
                            timeSig[j] = _data[i + j];
                        }
                    }
                    i += size;
                }
                else if (metaType == 0x2f)
                    return true;
                else
                {
                    logger.Write(LogLevel.Error, logName, "Unexpected format.(2)");
                    return false;
                }
            }
            
            logger.Write(LogLevel.Error, logName, "Unexpected format.(3)");
            return false;
        }

        /// <summary>
        /// Decodes a MIDI variable-length number: each byte gives 7 bits, and a set high bit means
        /// another byte follows. Returns -1 if the data ends first or more than four bytes would be
        /// needed. Example: 81 48 gives (1 &lt;&lt; 7) + 0x48 = 200, with _index moved on by two.
        /// </summary>
        internal static int ReadNum(byte[] _data, ref int _index, int _size)
        {
            byte[] buf = new byte[4];

            int num = 0;
            while (true)
            {
                if (_index >= _size || num >= 4)
                    return -1;

                byte ch = _data[_index++];
                buf[num++] = (byte)(ch & 0x7f);

                if ((ch & 0x80) == 0)
                    break;
            }

            int sum = 0;
            for (int i = 0; i < num; i++)
            {
                sum += buf[num - i - 1] << (7 * i);
            }

            return sum;
        }
    }
}
