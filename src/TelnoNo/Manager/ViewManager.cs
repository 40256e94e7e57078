/*
 * Composites several singer images onto one reusable bitmap and times playback with the Windows
 * performance counter. Each ViewSet places one SingImageManager at a position and scale. GetImage
 * clears the buffer to white and draws every set in list order at the requested time plus the
 * dTime offset. ExportAVI calls the same GetImage once per frame at 24 fps and fits the result
 * into the AVI writer's buffer. It raises start, progress and end events, and ExportCancel sets a
 * flag that the frame loop checks before each frame.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using TelnoNo.Singer;
using TelnoNo.Analyzer;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using VFWWrapper;

namespace TelnoNo.Manager
{
	/// <summary>
	/// Placement of one singer on the canvas: the top-left Position in pixels, and a Scale applied
	/// to the manager's image size.
	/// </summary>
	class ViewSet
	{
		public SingImageManager ImageManager;
		public Point Position = new Point(0, 0);
		public double Scale = 1.0;
		public ViewSet()
		{
		}
	}
	/// <summary>
	/// EndTime is in seconds and bounds the export loop. Inverse turns each frame upside down
	/// before it is written. AutoResize fits the canvas into 512x384.
	/// </summary>
	class AviWriteOption
	{
		public double EndTime = -1;
		public bool Inverse = true;
		public bool AutoResize = true;
		public AviWriteOption()
		{
		}
	}
	class ViewManager:IDisposable
	{
		/// <summary>
		/// Cleared at the start of each export and set by ExportCancel.
		/// </summary>
		private bool cancel = false;
		private Image buffImage;
		private Size size;
		/// <summary>
		/// Performance-counter tick of the last Start, or -1 while stopped.
		/// </summary>
		private long startTime;
		/// <summary>
		/// Seconds added to every time handed to the singers.
		/// </summary>
		private double dTime;

		#region QueryPerformance
		[DllImport("kernel32.dll")]
		extern private static short QueryPerformanceCounter(ref long x);
		[DllImport("kernel32.dll")]
		extern private static short QueryPerformanceFrequency(ref long x);
		#endregion
		private List<ViewSet> views = new List<ViewSet>();
		/// <summary>
		/// Throws when either side of the size is zero or negative.
		/// </summary>
		public ViewManager(Size _size)
		{
			startTime = -1;
			if (!SetSize(_size))
			{
				throw new Exception();
			}
		}
		public bool SetSize(Size _size)
		{
			if (_size.Height <= 0 || _size.Width <= 0)
			{
				return false;
			}
			// The old buffer is released before a buffer of the new size replaces it.
			if (buffImage != null)
			{
				buffImage.Dispose();
			}
			size = _size;
			buffImage = new Bitmap(size.Width, size.Height);
			return true;
		}
		public Size GetSize()
		{
			return size;
		}
		public bool AddSinger(Point _pos,double _scale, SingerConfig _singer,Track _track)
		{
			ViewSet set = new ViewSet();
			set.Position = _pos;
			set.Scale = _scale;
			SingImageManager sim = new SingImageManager(_singer, _track);
			set.ImageManager = sim;
			views.Add(set);
			return true;
		}
		public bool RemoveSinger(SingImageManager _sim)
		{
			bool ret = false;
			int index = 0;
			// index only advances when nothing was removed, so every entry holding _sim is
			// disposed and dropped, not just the first.
			for (int i = 0, len = views.Count; i < len; i++)
			{
				if (views[index].ImageManager == _sim)
				{
					views[index].ImageManager.Dispose();
					views.RemoveAt(index);
					ret = true;
				}
				else
				{
					index++;
				}
			}
			return ret;
		}
		public void Clear()
		{
			foreach (ViewSet set in views)
			{
				set.ImageManager.Dispose();
			}
			views.Clear();
		}

		public void SetDTime(double _dtime)
		{
			dTime = _dtime;
		}
		public void Start()
		{
			Start(0);
		}
		/// <summary>
		/// The start offset becomes dTime, so GetTime counts from zero and GetImage adds the
		/// offset.
		/// </summary>
		public void Start(double _startTime)
		{
			long tick = 0;
			long freq = 0;
			QueryPerformanceCounter(ref tick);
			QueryPerformanceFrequency(ref freq);
			SetDTime(_startTime);
			startTime = tick;
		}

		public double GetTime()
		{
			if (startTime < 0)
			{
				return -1;
			}
			long tick=0;
			long freq = 0;
			QueryPerformanceCounter(ref tick);
			QueryPerformanceFrequency(ref freq);
			// Elapsed ticks divided by ticks per second: 25,000,000 ticks at 10,000,000 per second
			// give 2.5 s.
			return (double)(tick - startTime) / freq;
		}

		public void Stop()
		{
			startTime = -1;
		}
		public Image GetImage()
		{
			return GetImage(GetTime());
		}
		/// <summary>
		/// Each call returns the same buffer object, so an image kept by a caller is overwritten by
		/// the next call.
		/// </summary>
		public Image GetImage(double _tm)
		{
			if (buffImage == null)
			{
				return null;
			}
			using (Graphics g = Graphics.FromImage(buffImage))
			{
				g.CompositingMode = CompositingMode.SourceOver;
				g.CompositingQuality = CompositingQuality.HighQuality;
				g.Clear(Color.White);
				// Sets are drawn in list order, so later ones cover earlier ones. A set with no
				// image at this time is skipped.
				foreach (ViewSet s in views)
				{
					Image im = s.ImageManager.GetImage(_tm+dTime);
					if (im != null)
					{
						g.DrawImage(im, s.Position.X, s.Position.Y, (int)(s.ImageManager.GetSize().Width * s.Scale), (int)(s.ImageManager.GetSize().Height * s.Scale));
					}
				}
			}
			return buffImage;
		}
		public bool ExportAVI(string _filename,AviWriteOption _option,bool _doEvent)
		{
			const uint FPS = 24;
			Size inSize = size;
			Size outSize = size;
			if (_option.AutoResize)
			{
				// Without AutoResize the output matches the canvas and the scale below works out
				// to 1.
				outSize = new Size(512, 384);
			}

			AviWriter ae = new AviWriter();
			try
			{
				cancel = false;

				double scaleW = outSize.Width / (double)inSize.Width;
				double scaleH = outSize.Height / (double)inSize.Height;
				// The smaller ratio keeps the aspect ratio. For example, 800x400 into 512x384
				// gives 0.64, which draws a 512x256 picture centred at posY 64.
				double scale = (scaleW<scaleH?scaleW:scaleH);
				int posX = (int)((outSize.Width-inSize.Width*scale)/2);
				int posY = (int)((outSize.Height - inSize.Height * scale) / 2);
				ae.Open(_filename, FPS, outSize, AviBufferType.RGB, null);
				Bitmap buf=ae.Buffer;
				OnAviWriteStart(EventArgs.Empty);
				using (Graphics g = Graphics.FromImage(buf))
				{
					g.CompositingMode = CompositingMode.SourceOver;
					g.CompositingQuality = CompositingQuality.HighQuality;
					// Runs until tm passes EndTime. With the default of -1, even frame 0 is past
					// it, so no frame is written.
					for (int i = 0; ; i++)
					{
						if (_doEvent)
						{
							Application.DoEvents();
						}
						if (cancel)
						{
							// Cancelling goes through the catch below, which closes the writer and
							// raises the end event with Success false.
							throw (new Exception());
						}

						// Frame i at 24 fps is i/24 seconds in the preview's time, so frame 36 is
						// 1.5 s; GetImage adds the offset.
						double tm = (double)i / FPS;
						if (tm > _option.EndTime)
						{
							break;
						}
						Image im = GetImage(tm);
						if (im != null)
						{
							g.DrawImage(im, posX, posY, (int)(inSize.Width * scale), (int)(inSize.Height * scale));
							if (_option.Inverse)
							{
								buf.RotateFlip(RotateFlipType.Rotate180FlipX);
							}
							ae.WriteBuffer();
						}
						// Reported whether or not a frame was written. With EndTime 10, frame 120
						// reports 0.5.
						OnAviProcessing(new AviProcessingArgs(tm / _option.EndTime));
					}
				}
			}
			catch
			{
				ae.Close();
				OnAviWriteEnd(new AviWriteEndArgs(false));
				return false;
			}
			// A failure while closing also gives false and an end event with Success false.
			try
			{
				ae.Close();
			}
			catch
			{
				OnAviWriteEnd(new AviWriteEndArgs(false));
				return false;
			}
			OnAviWriteEnd(new AviWriteEndArgs(true));
			return true;
		}
		public void ExportCancel()
		{
			cancel = true;
		}
		public delegate void AviWriteStartEvent(object sender, EventArgs e);
		public delegate void AviWriteEndEvent(object sender, AviWriteEndArgs e);
		public delegate void AviProcessingEvent(object sender, AviProcessingArgs e);
		public event AviWriteStartEvent AviWriteStart;
		protected void OnAviWriteStart(EventArgs _e)
		{
			if (AviWriteStart != null)
			{
				AviWriteStart(this, _e);
			}
		}
		public event AviWriteEndEvent AviWriteEnd;
		protected void OnAviWriteEnd(AviWriteEndArgs _e)
		{
			if (AviWriteEnd != null)
			{
				AviWriteEnd(this, _e);
			}
		}
		public event AviProcessingEvent AviProcessing;
		protected void OnAviProcessing(AviProcessingArgs _e)
		{
			if (AviProcessing != null)
			{
				AviProcessing(this, _e);
			}
		}
		public IList<ViewSet> Views
		{
			get
			{
				return views;
			}
		}
		public class AviWriteEndArgs : EventArgs
		{
			public bool Success;
			public AviWriteEndArgs(bool _success)
			{
				Success = _success;
			}
		}
		public class AviProcessingArgs:EventArgs
		{
			public double ProgressRate;
			public AviProcessingArgs(double _progressRate)
			{
				ProgressRate = _progressRate;
			}
			
		}

		#region IDisposable メンバ

		/// <summary>
		/// Disposes every singer's image manager first, then the buffer.
		/// </summary>
		public void Dispose()
		{
			Clear();
			if(buffImage!=null)
				buffImage.Dispose();
		}

		#endregion
	}
}
