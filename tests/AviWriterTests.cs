/*
 * Tests the AVI writer by writing a tiny clip and parsing the file back. Chunks flattens the RIFF
 * tree into a lookup by chunk id and checks the outer RIFF size. Write draws three 5x3 frames with
 * a red top row on blue, lets a caller add more before Close, and checks that writing after Close
 * throws. Header fields are then read at fixed byte offsets.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using VFWWrapper;
using Xunit;

namespace TelnoNo.Tests
{
	public class AviWriterTests
	{
		/// <summary>
		/// The chunks of a RIFF file by id, in file order, the lists entered; checks the RIFF size.
		/// </summary>
		static ILookup<string, byte[]> Chunks(string file)
		{
			var chunks = new List<KeyValuePair<string, byte[]>>();
			using (BinaryReader r = new BinaryReader(File.OpenRead(file)))
			{
				r.ReadInt32();
				// The RIFF size must equal the file length minus the 8-byte id and size.
				Assert.Equal(r.BaseStream.Length - 8, r.ReadInt32());
				r.ReadInt32();
				while (r.BaseStream.Position < r.BaseStream.Length)
				{
					string id = Encoding.ASCII.GetString(r.ReadBytes(4));
					int size = r.ReadInt32();
					// A LIST's form type is skipped and its children are read in place, which
					// flattens the nesting.
					if (id == "LIST") { r.ReadInt32(); continue; }
					// Reads the padding too: a size of 5 reads 6 bytes.
					chunks.Add(new KeyValuePair<string, byte[]>(id, r.ReadBytes(size + size % 2)));
				}
			}
			return chunks.ToLookup(c => c.Key, c => c.Value);
		}

		static int Int(byte[] data, int at) => BitConverter.ToInt32(data, at);

		/// <summary>
		/// Writes 3 frames of 5x3 (red top row on blue) at 29.97 fps.
		/// </summary>
		static string Write(AviBufferType type, Action<AviWriter> more = null)
		{
			string file = Path.Combine(TestFiles.NewFolder(), "a.avi");
			AviWriter writer = new AviWriter();
			writer.Open(file, 29.97, new Size(5, 3), type, null);
			for (int i = 0; i < 3; i++)
			{
				using (Graphics g = Graphics.FromImage(writer.Buffer))
				{
					g.Clear(Color.Blue);
					g.FillRectangle(Brushes.Red, 0, 0, 5, 1);
				}
				writer.WriteBuffer();
			}
			more?.Invoke(writer);
			writer.Close();
			Assert.Throws<NotOpendException>(() => writer.WriteBuffer());
			return file;
		}

		[Theory]
		[InlineData(AviBufferType.RGB, 24, 16)]
		[InlineData(AviBufferType.ARGB, 32, 20)]
		public void FramesAreWrittenAsAvi(AviBufferType type, int bits, int stride)
		{
			var chunks = Chunks(Write(type));
			byte[] avih = chunks["avih"].Single(), strh = chunks["strh"].Single(), strf = chunks["strf"].Single();
			// avih holds the total frames (3), streams (1), width (5) and height (3) at offsets
			// 16, 24, 32 and 36.
			Assert.Equal(new[] { 3, 1, 5, 3 }, new[] { Int(avih, 16), Int(avih, 24), Int(avih, 32), Int(avih, 36) });
			Assert.Equal("vids", Encoding.ASCII.GetString(strh, 0, 4));
			// The rate at offset 24 divided by the scale at offset 20 must give exactly 29.97.
			Assert.Equal(29.97, (double)Int(strh, 24) / Int(strh, 20));
			Assert.Equal(3, Int(strh, 32));
			// strf fields: width 5, height 3, and the bit count at offset 14.
			Assert.Equal(new[] { 5, 3, bits }, new[] { Int(strf, 4), Int(strf, 8), BitConverter.ToInt16(strf, 14) });
			Assert.Equal(3, chunks["00db"].Count());
			// idx1 has one 16-byte entry per frame.
			Assert.Equal(3 * 16, chunks["idx1"].Single().Length);
			// Bottom-up rows: the last row of the first frame is the picture's top row (red), the first row is blue.
			byte[] frame = chunks["00db"].First();
			// Rows are padded to 4 bytes: 5 pixels × 3 bytes = 15 rounds up to 16, and 5 × 4 = 20.
			Assert.Equal(3 * stride, frame.Length);
			// The bytes are BGR: red is 0,0,255 in the last stored row, and blue is 255,0,0 in the
			// first.
			Assert.Equal(new byte[] { 0, 0, 255, 255, 0, 0 }, frame.Skip(2 * stride).Take(3).Concat(frame.Take(3)));
		}

		[Fact]
		public void WaveIsAppendedAsAudioStream()
		{
			string wave = Path.Combine(TestFiles.NewFolder(), "a.wav");
			// 2000 bytes of 16-bit mono at 8000 Hz are 1000 samples.
			byte[] samples = Enumerable.Range(0, 2000).Select(i => (byte)i).ToArray();
			using (BinaryWriter w = new BinaryWriter(File.Create(wave)))
			{
				w.Write(Encoding.ASCII.GetBytes("RIFF"));
				w.Write(36 + samples.Length);
				w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
				w.Write(16);
				w.Write((short)1); w.Write((short)1); w.Write(8000); w.Write(16000); w.Write((short)2); w.Write((short)16);
				w.Write(Encoding.ASCII.GetBytes("data"));
				w.Write(samples.Length);
				w.Write(samples);
			}
			var chunks = Chunks(Write(AviBufferType.RGB, writer =>
			{
				writer.AppendAudioStream(wave);
				// Appending a file that does not exist throws AviErrorException.
				Assert.Throws<AviErrorException>(() => writer.AppendAudioStream(Path.ChangeExtension(wave, "none")));
			}));
			byte[] strh = chunks["strh"].Last();
			Assert.Equal(2, Int(chunks["avih"].Single(), 24));
			Assert.Equal("auds", Encoding.ASCII.GetString(strh, 0, 4));
			// The audio stream header has scale 2 and rate 16000 bytes/s. Its length is 1000
			// blocks of sample size 2.
			Assert.Equal(new[] { 2, 16000, 1000, 2 }, new[] { Int(strh, 20), Int(strh, 24), Int(strh, 32), Int(strh, 44) });
			Assert.Equal(16, chunks["strf"].Last().Length);
			// All samples arrive unchanged in a single 01wb chunk.
			Assert.Equal(samples, chunks["01wb"].Single());
		}
	}
}
