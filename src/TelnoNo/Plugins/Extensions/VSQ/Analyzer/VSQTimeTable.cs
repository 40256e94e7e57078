/*
 * Keeps a track's notes in a SortedList keyed by tick, so GetTimes and GetUnits list them in
 * ascending order. Add refuses a second unit at the same tick and returns false.
 */
using System;
using System.Collections.Generic;

namespace TelnoNo.Plugins.Extensions.VSQ.Analyzer
{
	class VSQTimeUnit
	{
		public enum UnitType
		{
			EOS,
			Sound,
		}
		/// <summary>
		/// Position in ticks; also the table key.
		/// </summary>
		public int Time;
		public int Length;
		public UnitType Type = UnitType.Sound;
		public string Text = "";
		public string Sound = "";

		public VSQTimeUnit()
		{ }
	}

	class VSQTimeTable
	{
		private SortedList<int, VSQTimeUnit> units = new SortedList<int, VSQTimeUnit>();

		public VSQTimeTable()
		{
		}

		public bool Add(VSQTimeUnit _unit)
		{
			if (units.ContainsKey(_unit.Time))
			{
				return false;
			}
			units.Add(_unit.Time, _unit);
			return true;
		}

		public IList<int> GetTimes()
		{
			return units.Keys;
		}

		public IList<VSQTimeUnit> GetUnits()
		{
			return units.Values;
		}

		public VSQTimeUnit GetUnit(int _time)
		{
			if (units.ContainsKey(_time))
			{
				return units[_time];
			}
			return null;
		}
	}
}
