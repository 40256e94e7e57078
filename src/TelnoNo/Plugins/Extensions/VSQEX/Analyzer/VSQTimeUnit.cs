/*
 * Describes one event at a clock time, either a note with length and lyric or an end marker.
 */
namespace TelnoNo.Plugins.Extensions.VSQEX.Analyzer {
	internal class VSQTimeUnit {
		public enum UnitType {
			EOS = 0,
			Sound,
		}
		
		public int Time;
		public int Length;
		public UnitType Type = UnitType.Sound;
		public string Text = "";
		public string Sound = "";
	}
}
