/*
 * Renders the scene at the shared timeline time into one reused premultiplied buffer. Each active
 * TimeUnit's image is drawn with its position, scale and alpha interpolated over the unit's span.
 * Open-ended units interpolate up to PreviewManager.Length, the latest time on the timeline.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using TelnoNo.TimeLines;

namespace TelnoNo.Managers
{
	/// <summary>
	/// シーンのキャンバス。TimeLineManager.Now の時点のシーンを描く。
	/// </summary>
	public class CanvasManager
	{
		/// <summary>
		/// フェードイン・フェードアウトにかける秒数。
		/// </summary>
		const double FadeTime = 1.0;

		Bitmap buffer;

		public Size Size { get; set; } = new Size(640, 480);
		public Color BackColor { get; set; } = Color.White;

		/// <summary>
		/// Start &lt;= Now &lt; End（End が負なら最後まで）のタイムユニットを ZIndex の小さい順に、
		/// 位置・倍率（移動ありなら終了位置・終了倍率へ）、透明度（100 で透明）、フェードを付けて描く。
		/// 背景は透明のまま返す。返す画像は次の呼び出しで描き直される。
		/// </summary>
		public Image Draw()
		{
			ApplicationManager application = ApplicationManager.GetInstance();
			double now = application.TimeLineManager.Now;
			double length = application.PreviewManager.Length;

			// The buffer is rebuilt only when Size changes; callers must copy the returned image
			// before the next call.
			if (buffer == null || buffer.Size != Size)
			{
				if (buffer != null)
				{
					buffer.Dispose();
				}
				// 乗算済み：libgdiplus は描いた後の 32bppArgb を RotateFlip で上下反転できない（AVI出力の上下反転）
				buffer = new Bitmap(Size.Width, Size.Height, PixelFormat.Format32bppPArgb);
			}

			List<TimeUnit> units = application.TimeLineManager.TimeUnits.FindAll(
				u => u.DrawObject != null && u.Start <= now && (u.End < 0 || now < u.End));
			// 同じ ZIndex なら配置順
			units = new List<TimeUnit>(System.Linq.Enumerable.OrderBy(units, u => u.ZIndex));

			using (Graphics g = Graphics.FromImage(buffer))
			{
				g.Clear(Color.Transparent);
				foreach (TimeUnit unit in units)
				{
					Image image = unit.DrawObject.GraphicObject.GetImage(now);
					if (image == null)
					{
						continue;
					}
					double end = unit.End < 0 ? length : unit.End;
					// rate runs from 0 to 1 over the span: Start 2, end 6 and now 3 give 0.25. A
					// span of zero length gives 0.
					double rate = end > unit.Start ? (now - unit.Start) / (end - unit.Start) : 0;

					double scale = unit.Scale;
					Point position = unit.Position;
					if (unit.Moveflg)
					{
						scale += (unit.EndScale - unit.Scale) * rate;
						position = new Point(
							(int)(unit.Position.X + (unit.EndPosition.X - unit.Position.X) * rate),
							(int)(unit.Position.Y + (unit.EndPosition.Y - unit.Position.Y) * rate));
					}

					// Transparency is in percent and interpolated: SukeSuke 0, SukeSukeEnd 100 and
					// rate 0.25 give alpha 0.75.
					double alpha = 1.0 - (unit.SukeSuke + (unit.SukeSukeEnd - unit.SukeSuke) * rate) / 100.0;
					if (unit.FadeIn)
					{
						// Ramps up over the first FadeTime second, so 0.5 s after Start alpha is
						// halved.
						alpha *= Math.Min(1.0, (now - unit.Start) / FadeTime);
					}
					if (unit.FadeOut && end > unit.Start)
					{
						// Ramps down over the last second before end in the same way.
						alpha *= Math.Min(1.0, (end - now) / FadeTime);
					}
					if (alpha <= 0)
					{
						continue;
					}

					ColorMatrix matrix = new ColorMatrix();
					// Only the alpha scale is set. It is capped at 1, because a negative
					// transparency value would push alpha above 1.
					matrix.Matrix33 = (float)Math.Min(1.0, alpha);
					using (ImageAttributes attributes = new ImageAttributes())
					{
						attributes.SetColorMatrix(matrix);
						g.DrawImage(image,
							new Rectangle(position.X, position.Y, (int)(image.Width * scale), (int)(image.Height * scale)),
							0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
					}
				}
			}
			return buffer;
		}
	}
}
