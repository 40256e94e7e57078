/*
 * Declares reading a table's integer times and units, and looking up a unit by time.
 */
using System.Collections.Generic;

namespace TelnoNo.Plugins.Extensions.VSQ.Analyzer
{
  interface IVSQTimeTable
  {
    IList<int> GetTimes();
    IList<VSQTimeUnit> GetUnits();
    VSQTimeUnit GetUnit(int _time);
  }
}
