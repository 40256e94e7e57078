/*
 * Holds the placed TimeUnits and the current time in seconds, which CanvasManager draws and
 * PreviewManager advances.
 */
using System.Collections.Generic;
using TelnoNo.TimeLines;

namespace TelnoNo.Managers
{
	/// <summary>
	/// シーンのタイムライン：配置されたタイムユニットと現在時刻（秒）。
	/// </summary>
	public class TimeLineManager
	{
		List<TimeUnit> timeUnits = new List<TimeUnit>();

		public List<TimeUnit> TimeUnits
		{
			get { return timeUnits; }
		}

		public double Now { get; set; }
	}
}
