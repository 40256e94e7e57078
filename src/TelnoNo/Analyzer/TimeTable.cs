/*
 * Keeps units sorted by their Time, at most one unit per time value, and looks them up by time.
 */
using System;
using System.Collections.Generic;

namespace TelnoNo.Analyzer
{
	class TimeTable:ITimeTable
	{
		private SortedList<int, Unit> units=new SortedList<int,Unit>();
		public TimeTable()
		{
		}

		public bool Add(Unit _unit)
		{
			// A second unit at a time already taken is refused with false, and the first one
			// stays.
			if (units.ContainsKey(_unit.Time))
			{
				return false;
			}
			else
			{
				units.Add(_unit.Time, _unit);
				return true;
			}
		}
		#region ITimeTable メンバ

		/// <summary>
		/// The returned lists are the sorted list's own key and value collections, ascending by
		/// time.
		/// </summary>
		public IList<int> GetTimes()
		{
			return units.Keys;
		}

		public IList<Unit> GetUnits()
		{
			return units.Values;
		}

		public Unit GetUnit(int _time)
		{
			if (units.ContainsKey(_time))
			{
				return units[_time];
			}
			return null;
		}

		#endregion

		public class Unit
		{
			public int Time;
			public int Length;
			public UnitType Type = UnitType.Sound;
			public string Text = "";
			public string Sound = "";
			public enum UnitType
			{
				EOS =0,
				Sound=1,
				Pause=2,
			}
		}
	}
}
