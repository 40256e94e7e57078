/*
 * Reads a standard MIDI file of format 1 from a path or a stream, keeping the tick resolution from
 * the header and the tempo and time signature from the first track. Each later track chunk becomes
 * a Track built from its raw bytes. Load checks each chunk tag and size in order and returns false
 * at the first mismatch, while the constructors that take a source throw instead. GetSecondPerTime
 * combines the tempo and the resolution so callers can turn tick positions into seconds. Each Load
 * appends to the track list, and nothing clears it first.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace TelnoNo.Analyzer
{
    class VSQReader
    {
        /// <summary>
        /// Ticks per quarter note, from the header division field with its top bit required to be
        /// clear.
        /// </summary>
        short timeUnit;
        /// <summary>
        /// Microseconds per quarter note from the 0x51 event, or -1 if that event does not have the
        /// 3-byte length.
        /// </summary>
        int tempo;
        /// <summary>
        /// Raw time signature bytes from the 0x58 event; at most the first four are copied.
        /// </summary>
        byte[] timeSig = new byte[4];
		List<Track> tracks = new List<Track>();

        public VSQReader()
        {

        }

        public VSQReader(string _filename)
        {
            if(!Load(_filename))
            {
                throw new Exception();
            }
        }

        public VSQReader(Stream _stream)
        {
            if (!Load(_stream))
            {
                throw new Exception();
            }
        }

        /// <summary>
        /// 指定されたファイルのVSQ情報を読み込む
        /// </summary>
        public bool Load(string _filename)
        {
            bool result = true;
            FileStream fileStream = null;
            try {
                fileStream = new FileStream(_filename, FileMode.Open, FileAccess.Read);
                // Any exception, including a missing file, becomes false, and the stream is closed
                // either way.
                result = Load(fileStream);
            } catch {
                result = false;
            }
            if(fileStream != null) {
                fileStream.Close();
            }
            return result;
        }

        /// <summary>
        /// 指定されたストリームからVSQ情報を読み込む
        /// </summary>
        public bool Load(Stream _stream)
        {
            byte[] buf = new byte[4];

            //HEADER
            _stream.Read(buf, 0, 4);
            if( buf[0] != 'M' || buf[1] != 'T' ||
                buf[2] != 'h' || buf[3] != 'd'  )
            {
                return false;
            }
            _stream.Read(buf, 0, 4);
            // Chunk fields are big-endian, so the bytes are reordered before BitConverter reads
            // them.
            int headerSize = BitConverter.ToInt32(ConvertToLittleEndian(buf, 4), 0);
            if(headerSize != 0x06) {
                return false;
            }
            _stream.Read(buf, 0, 2);
            short formatType = BitConverter.ToInt16(ConvertToLittleEndian(buf, 2), 0);
            if(formatType != 1) {
                return false;
            }
            _stream.Read(buf, 0, 2);
            short trackNum = BitConverter.ToInt16(ConvertToLittleEndian(buf, 2), 0);

            _stream.Read(buf, 0, 2);
            // A set top bit means a SMPTE frame-based division, which has no ticks-per-quarter
            // meaning, so the file is rejected.
            if((buf[0] & 0x80) != 0) {
                return false;
            }
            buf[0] &= 0x7f;
            timeUnit = BitConverter.ToInt16(ConvertToLittleEndian(buf, 2), 0);
      
            //TRACK
            for(int trackID=0;trackID < trackNum;trackID++) {
                //TRACK HEADER
                _stream.Read(buf, 0, 4);
                if( buf[0] != 'M' || buf[1] != 'T' ||
                    buf[2] != 'r' || buf[3] != 'k'  )
                {
                    return false;
                }
                _stream.Read(buf, 0, 4);
                // Sizes of 2 GiB or more come out negative as an Int32 and are rejected here.
                int trackSize = BitConverter.ToInt32(ConvertToLittleEndian(buf, 4), 0);
                if(trackSize < 0) {
                    return false;
                }
                byte[] data = ReadBlock(_stream, trackSize);
                if(data == null) {
                    return false;
                }
                // Only the first track is read for tempo and time signature; every later track is
                // kept as note data.
                if(trackID == 0) {
                    AnalyzeTrack0(data, trackSize);
                }
                else {
                    tracks.Add(new Track(this, trackID, data, trackSize));
                }
            }
            return true;
        }

        /// <summary>
        /// 時間単位を得る
        /// </summary>
        public double GetSecondPerTime()
        {
            // Seconds per tick: a tempo of 500000 with a time unit of 480 gives 0.5 / 480, about
            // 0.00104 s.
            return (tempo / 1000000d) / timeUnit;
        }

        public IList<Track> Tracks
        {
            get { return tracks; }
        }

        public short TimeUnit
        {
            get { return timeUnit; }
        }

        public int Tempo
        {
            get { return tempo; }
        }

        public byte[] TimeSig
        {
            get { return timeSig; }
        }

        private static byte[] ReadBlock(Stream _stream, int _size)
        {
            using(MemoryStream memory = new MemoryStream()) {
                byte[] chunk = new byte[4096];
                int remain = _size;
                // Stream.Read may return fewer bytes than asked for, so the loop keeps reading
                // until the whole chunk is in. A stream that ends early gives null. A size of zero
                // gives an empty array.
                while(remain > 0) {
                    int read = _stream.Read(chunk, 0, Math.Min(chunk.Length, remain));
                    if(read <= 0) {
                        return null;
                    }
                    memory.Write(chunk, 0, read);
                    remain -= read;
                }
                return memory.ToArray();
            }
        }

        /// <summary>
        /// エンディアンをリトルエンディアンに変換
        /// </summary>
        private byte[] ConvertToLittleEndian(byte[] _data, int _size)
        {
            byte[] buf = new byte[_size];
            // On a little-endian host the bytes are reversed, so {0x00,0x00,0x01,0xE0} becomes
            // 0x1E0 = 480; on a big-endian host they are copied as they are.
            for(int i = 0;i < _size;i++) {
                if(BitConverter.IsLittleEndian) {
                    buf[i] = _data[_size - i - 1];
                }
                else {
                    buf[i] = _data[i];
                }
            }
            return buf;
        }

        /// <summary>
        /// VSQヘッダーを読み込む 
        /// </summary>
        private bool AnalyzeTrack0(byte[] _data, int _size)
        {
            int index = 0;
            while(index < _size) {
                // Every event starts with a variable-length delta time, which is skipped. At least
                // two more bytes must remain for the 0xFF marker and the event type.
                if(ReadNum(_data, ref index, _size) < 0 || index + 2 > _size) {
                    return false;
                }
                if(_data[index++] != 0xff) {
                    return false;
                }
                byte type = _data[index++];
                if(type == 0x03) {
                    if(index >= _size) {
                        return false;
                    }
                    // The title text is skipped without a bounds check; if it runs past the end,
                    // the loop exits and false is returned.
                    int length = _data[index++];
                    //タイトル
                    index += length;
                }
                else if(type == 0x51) {
                    //テンポ
                    if(index >= _size) {
                        return false;
                    }
                    int length = _data[index++];
                    if(index + length > _size) {
                        return false;
                    }
                    if(length == 0x03) {
                        byte[] buf = new byte[4];
                        for(int i = 0;i < length && i < 4;i++) {
                            // The three big-endian tempo bytes go into buf[2..0] with buf[3] left
                            // zero, so 07 A1 20 becomes 20 A1 07 00. On a little-endian host that
                            // reads as 0x07A120 = 500000.
                            buf[2 - i] = _data[index + i];
                        }
                        index += length;
                        tempo = BitConverter.ToInt32(buf, 0);
                    }
                    else {
                        index += length;
                        tempo = -1;
                    }
                }
                else if(type == 0x58) {
                    if(index >= _size) {
                        return false;
                    }
                    int length = _data[index++];
                    if(index + length > _size) {
                        return false;
                    }
                    for(int i = 0;i < length && i < 4;i++) {
                        timeSig[i] = _data[index + i];
                    }
                    index += length;
                }
                else if(type == 0x2f) {
                    // End of track (0x2F) is the only successful exit. Any other meta type, or
                    // running off the data without one, gives false.
                    return true;
                }
                else
                {
                    return false;
                }

            }
            return false;
        }

        /// <summary>
        /// Decodes a MIDI variable-length quantity of up to four bytes, seven bits each, in which a
        /// set high bit means another byte follows. For example, 0x81 0x00 gives 1&lt;&lt;7 + 0 =
        /// 128. On success _index is moved past the bytes read. The result is -1 if the data ends
        /// first or a fifth byte would be needed.
        /// </summary>
        internal static int ReadNum(byte[] _data, ref int _index, int _size)
        {
            byte[] buf = new byte[4];
            int buffer_char_sz = 0;
            byte c;
            do {
                if(_index >= _size || buffer_char_sz >= 4) {
                    return -1;
                }
                c = _data[_index++];
                buf[buffer_char_sz++] = (byte)(c & 0x7F);
            } while((c & 0x80) != 0);
            int ret = 0;
            for(int i = 0;i < buffer_char_sz;i++) {
                ret += (buf[buffer_char_sz - i - 1] << 7 * i);
            }
            return ret;
        }
    }
}
