/*
 * Builds a tree of singer picture parts that are first advanced in time and then asked for a
 * picture. SetTime stores the time, text and symbol on a part and passes them to the subclass,
 * which advances its child parts. GetImage then returns the subclass picture, unless a Trigger
 * rejects the current time and symbol. The mouth picks a child by symbol, then by text, then by
 * default. The animation picks a child by elapsed time.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TelnoNo.Singer
{
	abstract class SingerImageBase : IDisposable
	{
		protected SingerConfig config;
		private string name="";
		private Point center;
		private Size size;
		private Trigger trigger;
		protected double tm;
		protected string text;
		protected string symbol;
		public SingerImageBase(SingerConfig _config)
		{
			config = _config;
			tm = 0;
			symbol = "";
		}
		public void SetTime(double _tm, string _text, string _symbol)
		{
			tm = _tm;
			symbol = _symbol;
			text = _text;
			OnSetTime(_tm, _text, _symbol);
		}
		protected abstract void OnSetTime(double _tm, string _text, string _symbol);
		protected abstract Image OnGetImage();

		public Image GetImage()
		{
			// Without a trigger the part is always drawn. With one, a failed Judge hides the part
			// by returning null.
			if (trigger != null)
			{
				if (trigger.Judge(tm,symbol))
				{
					return OnGetImage();
				}
				else
				{
					return null;
				}
			}
			else
			{
				return OnGetImage();
			}
		}

		/// <summary>
		/// Hands on another part's picture together with its center, so that the part drawing this
		/// one aligns the picture by the center of the image that was picked.
		/// </summary>
		protected Image HandOn(SingerImageBase _image)
		{
			Image image = _image.GetImage();
			center = _image.Center;
			return image;
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}
		public Point Center
		{
			get { return center; }
			set { center = value; }
		}
		public Size ImageSize
		{
			get { return size; }
			set { size = value; }
		}
		public Trigger Trigger
		{
			get
			{
				return trigger;
			}
			set
			{
				trigger = value;
			}
		}
		public abstract void Dispose();
	}
	class SingerImageMouth : SingerImageBase
	{
		Dictionary<string, SingerImageBase> tattachs = new Dictionary<string, SingerImageBase>();
		Dictionary<string, SingerImageBase> sattachs = new Dictionary<string, SingerImageBase>();
		SingerImageBase defImage;
		public SingerImageMouth(SingerConfig _config): base(_config)
		{
			Name = "mouth";
		}
		/// <summary>
		/// Every image it can pick, keyed by symbol or text or the default, is advanced in time.
		/// </summary>
		protected override void OnSetTime(double _tm, string _text, string _symbol)
		{
			foreach (SingerImageBase sim in sattachs.Values)
			{
				sim.SetTime(_tm, _text, _symbol);
			}
			foreach (SingerImageBase sim in tattachs.Values)
			{
				sim.SetTime(_tm, _text, _symbol);
			}
			if (defImage != null)
			{
				defImage.SetTime(_tm, _text, _symbol);
			}
		}

		protected override Image OnGetImage()
		{
			// Symbol wins over text, and text wins over the default. Returns null when none of
			// them matches.
			if (symbol != null && sattachs.ContainsKey(symbol))
			{
				return HandOn(sattachs[symbol]);
			}
			else if (text != null && tattachs.ContainsKey(text))
			{
				return HandOn(tattachs[text]);
			}
			else if (defImage != null)
			{
				return HandOn(defImage);
			}
			else
			{
				return null;
			}
		}
		public bool AddSymbol(string _text, string _symbol, SingerImageBase _image, bool _default)
		{
			bool ret = false;
			// The default is replaced even when the method later returns false for a duplicate
			// key.
			if (_default)
			{
				defImage = _image;
			}
			if (_text != null)
			{
				// A duplicate text returns false at once, before the symbol is checked. A
				// duplicate symbol returns false even after a new text was already added.
				if (tattachs.ContainsKey(_text))
				{
					return false;
				}
				else
				{
					tattachs.Add(_text, _image);
					ret = true;
				}
			}
			if (_symbol != null)
			{
				if (sattachs.ContainsKey(_symbol))
				{
					return false;
				}
				else
				{
					sattachs.Add(_symbol, _image);
					ret = true;
				}
			}
			if(ret)
			{
				return true;
			}
			else
			{
				// When neither text nor symbol is given, this succeeds only if the image became
				// the default.
				return _default;
			}
		}

		public override void Dispose()
		{
		}

	}

	class SingerImageAnimation : SingerImageBase
	{
		private string dir = "";
		private int count;
		private Point[] offsets;
		private SingerImageBase[] images;
		private double interval;
		private int index;

		public SingerImageAnimation(SingerConfig _config, int _count, string _dir): base(_config)
		{
			count = _count;
			dir = _dir;
			offsets = new Point[_count];
			images = new SingerImageBase[_count];
		}

		protected override void OnSetTime(double _tm, string _text, string _symbol)
		{
			// Every slot of images must hold a part by now, since each one is advanced.
			foreach (SingerImageBase i in images)
			{
				i.SetTime(_tm, _text, _symbol);
			}
			// A zero interval always shows the first image.
			if (interval == 0)
			{
				index = 0;
			}
			else
			{
				// Frame number modulo count. With interval 0.1 and count 4, tm 0.55 gives 5 % 4 =
				// 1, and tm -0.25 gives -2, which is raised to 2.
				index = (int)(_tm / interval) % count;
				while (index < 0)
				{
					index += count;
				}
			}
		}

		protected override Image OnGetImage()
		{
			return HandOn(images[index]);
		}

		public double Interval
		{
			get
			{
				return interval;
			}
			set
			{
				interval = value;
			}
		}
		public SingerImageBase[] Images
		{
			get
			{
				return images;
			}
		}
		public Point[] Offsets
		{
			get
			{
				return offsets;
			}
		}
		public override void Dispose()
		{
		}
	}
}
