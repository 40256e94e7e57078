/*
 * Keeps units sorted by Time with one unit per time, so GetTimes and GetUnits return matching
 * ascending lists.
 */
using System.Collections.Generic;

namespace TelnoNo.Plugins.Extensions.VSQEX.Analyzer {
	internal class VSQTimeTable {
		private SortedList<int, VSQTimeUnit> units = new SortedList<int, VSQTimeUnit>();
		
		public VSQTimeTable() {}
		
		public bool Add( VSQTimeUnit _unit ) {
			// A unit at a time that is already taken is refused, and false is returned.
			if ( this.units.ContainsKey(_unit.Time) )
				return false;
			
			this.units.Add( _unit.Time, _unit );
			return true;
		}
		
		public IList<int> GetTimes() {
			return this.units.Keys;
		}
		
		public IList<VSQTimeUnit> GetUnits() {
			return this.units.Values;
		}
		
		public VSQTimeUnit GetUnit( int _time ) {
			if ( this.units.ContainsKey( _time ) )
				return this.units[_time];
			
			return null;
		}
	}
}
