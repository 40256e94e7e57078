/*
 * Drives playback with a UI timer and a stopwatch, moving the shared timeline time and raising
 * Redraw at each step. Time comes from elapsed wall time, not from tick counts, so late ticks skip
 * frames instead of slowing playback.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using TelnoNo.TimeLines;

namespace TelnoNo.Managers
{
	/// <summary>
	/// プレビューの再生と再描画。再描画はプレビュー画面が Redraw で受け取る。
	/// </summary>
	public class PreviewManager
	{
		Timer timer;
		Stopwatch watch = new Stopwatch();
		double playFrom;

		public event EventHandler Redraw;

		/// <summary>
		/// シーンの終わり（秒）：タイムユニットの開始・終了のうち最も遅いもの。
		/// </summary>
		public double Length
		{
			get
			{
				double length = 0;
				foreach (TimeUnit unit in ApplicationManager.GetInstance().TimeLineManager.TimeUnits)
				{
					// Start and End both count, so an End of -1 never lowers the result; with no
					// units the length is 0.
					length = Math.Max(length, Math.Max(unit.Start, unit.End));
				}
				return length;
			}
		}

		public double Now
		{
			get { return ApplicationManager.GetInstance().TimeLineManager.Now; }
			set { ApplicationManager.GetInstance().TimeLineManager.Now = value; }
		}

		public bool IsPlaying
		{
			get { return timer != null && timer.Enabled; }
		}

		/// <summary>
		/// 現在時刻から再生する。シーンの終わりで止まる。
		/// </summary>
		public void Play()
		{
			if (timer == null)
			{
				timer = new Timer();
				// About 30 ticks per second.
				timer.Interval = 33;
				timer.Tick += timer_Tick;
			}
			playFrom = Now;
			watch.Restart();
			timer.Start();
		}

		public void Stop()
		{
			if (timer != null)
			{
				timer.Stop();
			}
			watch.Stop();
		}

		public void RefreshDraw()
		{
			if (Redraw != null)
			{
				Redraw(this, EventArgs.Empty);
			}
		}

		private void timer_Tick(object sender, EventArgs e)
		{
			// Play at Now 2 with 1.5 s elapsed sets Now to 3.5. At Length, time is clamped and
			// playback stops.
			Now = playFrom + watch.Elapsed.TotalSeconds;
			if (Now >= Length)
			{
				Now = Length;
				Stop();
			}
			RefreshDraw();
		}
	}
}
