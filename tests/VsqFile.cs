using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace TelnoNo.Tests
{
	/// <summary>
	/// Minimal .vsq files as a real one is laid out: MThd format 1 at 480 ticks per beat, track 0 with
	/// one tempo (120 bpm: 1 s = 960 ticks) and end of track, then per track its name (0x03) and its
	/// text in "DM:nnnn:" text events (0x01), both Shift-JIS, a control change and end of track.
	/// </summary>
	static class VsqFile
	{
		static readonly Encoding Sjis = Encoding.GetEncoding("Shift_JIS");

		/// <summary>
		/// A track's text: a singer at tick 0, the notes (tick, length, lyric, phonemes) and EOS at _eos.
		/// </summary>
		public static string Text(int _eos, params (int tick, int len, string lyric, string sound)[] _notes)
		{
			var text = new StringBuilder("[Common]\nVersion=DSB301\nName=Voice1\n[EventList]\n0=ID#0000\n");
			for (int i = 0; i < _notes.Length; i++)
				text.Append($"{_notes[i].tick}=ID#{i + 1:0000}\n");
			text.Append($"{_eos}=EOS\n[ID#0000]\nType=Singer\nIconHandle=h#0000\n");
			for (int i = 0; i < _notes.Length; i++)
				text.Append($"[ID#{i + 1:0000}]\nType=Anote\nLength={_notes[i].len}\nNote#=64\nLyricHandle=h#{i + 1:0000}\n");
			text.Append("[h#0000]\nIconID=$07010000\n");
			for (int i = 0; i < _notes.Length; i++)
				text.Append($"[h#{i + 1:0000}]\nL0=\"{_notes[i].lyric}\",\"{_notes[i].sound}\",0.000000,64,0,0\n");
			return text.ToString();
		}

		/// <summary>
		/// Writes _path with one track per (name, text) after the tempo track; returns _path.
		/// </summary>
		public static string Write(string _path, params (string name, string text)[] _tracks)
		{
			var file = new List<byte>(Encoding.ASCII.GetBytes("MThd"));
			file.AddRange(new byte[] { 0, 0, 0, 6, 0, 1, 0, (byte)(_tracks.Length + 1), 1, 0xE0 });
			void Chunk(List<byte> data) { file.AddRange(Encoding.ASCII.GetBytes("MTrk")); file.AddRange(BitConverter.GetBytes(data.Count).Reverse()); file.AddRange(data); }
			Chunk(new List<byte> { 0, 0xFF, 0x51, 3, 0x07, 0xA1, 0x20, 0, 0xFF, 0x2F, 0 });
			foreach (var t in _tracks)
			{
				var track = new List<byte>();
				void Meta(byte type, byte[] data) { track.AddRange(new byte[] { 0, 0xFF, type, (byte)data.Length }); track.AddRange(data); }
				Meta(0x03, Sjis.GetBytes(t.name));
				byte[] body = Sjis.GetBytes(t.text);
				for (int at = 0, n = 0; at < body.Length; at += 100, n++)
					Meta(0x01, Encoding.ASCII.GetBytes($"DM:{n:0000}:").Concat(body.Skip(at).Take(100)).ToArray());
				track.AddRange(new byte[] { 0, 0xB0, 0x63, 0x00 });
				Meta(0x2F, new byte[0]);
				Chunk(track);
			}
			File.WriteAllBytes(_path, file.ToArray());
			return _path;
		}
	}
}
