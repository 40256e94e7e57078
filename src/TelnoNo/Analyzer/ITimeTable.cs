using System.Collections.Generic;

namespace TelnoNo.Analyzer
{
	/// <summary>
	/// Note table of one track, keyed by start time in ticks.
	/// </summary>
	interface ITimeTable
	{
		IList<int> GetTimes();
		IList<TimeTable.Unit> GetUnits();
		TimeTable.Unit GetUnit(int _time);
	}
}
