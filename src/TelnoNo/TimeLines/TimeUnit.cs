/*
 * Holds one draw object's placement on the timeline: its start and end times, z-order, start and
 * end position and scale, fade and move flags, and a start/end pair named SukeSuke. Each property
 * reads or writes its field directly, except Length, which is derived from start and end.
 */
using System.Drawing;
using TelnoNo.Draws;

namespace TelnoNo.TimeLines
{
	/// <summary>
	/// TimeLine上でのオブジェクト
	/// </summary>
	public class TimeUnit
	{
		double start;
		/// <summary>
		/// An End of -1 means no end time is set, and Length then reports -1.
		/// </summary>
		double end = -1;
		DrawObject drawObject;
		int zIndex = 10;
		Point position = new Point(0, 0);
		double scale = 1;
		bool fadeIn;
		bool fadeOut;
		bool bMove;
		double endscale = 1;
		Point endposition = new Point(0, 0);
		double dSukesuke, dSukesukeEnd;

		public TimeUnit()
		{
		}

		/// <summary>
		/// このタイムユニットが参照する描画オブジェクト
		/// </summary>
		public DrawObject DrawObject
		{
			get { return drawObject; }
			set { drawObject = value; }
		}

		/// <summary>
		/// Zオーダー
		/// </summary>
		public int ZIndex
		{
			get { return zIndex; }
			set { zIndex = value; }
		}

		/// <summary>
		/// 開始時間
		/// </summary>
		public double Start
		{
			get { return start; }
			set { start = value; }
		}

		/// <summary>
		/// 終了時間
		/// </summary>
		public double End
		{
			get { return end; }
			set { end = value; }
		}

		/// <summary>
		/// 再生時間
		/// </summary>
		public double Length
		{
			// Length is end minus start, for example start 2 and end 5 give 3. Any negative end
			// gives -1.
			get { if( end < 0 ) return -1; return end - start; }
			// Setting Length fixes End relative to the current Start, so Start must be set first;
			// for example start 2 and length 3 give end 5. A negative value clears End to -1.
			// Changing Start later keeps End and changes Length.
			set { if( value < 0f ) end = -1;else end = start + value; }
		}

		/// <summary>
		/// 位置
		/// </summary>
		public System.Drawing.Point Position
		{
			get { return position; }
			set { position = value; }
		}

		/// <summary>
		/// 拡大・縮小
		/// </summary>
		public double Scale
		{
			get { return scale; }
			set { scale = value; }
		}

		/// <summary>
		/// フェードイン？
		/// </summary>
		public bool FadeIn
		{
			get { return fadeIn; }
			set { fadeIn=value; }
		}

		/// <summary>
		/// フェードアウトする
		/// </summary>
		public bool FadeOut
		{
			get { return fadeOut; }
			set { fadeOut=value; }
		}
		/// <summary>
		/// 移動チェック
		/// </summary>
		public bool Moveflg
		{
			get { return bMove; }
			set { bMove=value; }
		}


		/// <summary>
		/// 終了位置
		/// </summary>
		public System.Drawing.Point EndPosition
		{
			get { return endposition; }
			set { endposition=value; }

		}

		public double EndScale
		{
			get { return endscale; }
			set { endscale=value; }

		}
		public double SukeSuke
		{
			get { return dSukesuke; }
			set { dSukesuke=value; }

		}
		public double SukeSukeEnd
		{
			get { return dSukesukeEnd; }
			set { dSukesukeEnd=value; }

		}
	}
}
