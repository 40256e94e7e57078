using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Xml;

namespace TelnoNo.Singer
{
	/// <summary>
	/// A singer file (config.xml): its Triggers, its Images (Image, Animation, Set) and its Mouths,
	/// which become one SingerImageMouth named "mouth". Image paths are relative to the singer
	/// folder.
	/// </summary>
	class SingerConfig
	{
		private string title;
		private Size size;
		private bool hasMouths;
		private SingerImageBase root;
		private TriggerList triggers = new TriggerList();
		private Dictionary<string, SingerImageBase> images = new Dictionary<string, SingerImageBase>();

		/// <summary>
		/// Throws when the file is not a singer file or names an image it does not hold.
		/// </summary>
		public SingerConfig(string _configPath, string _dir)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(_configPath);
			XmlElement elm = doc.DocumentElement;
			if (elm.Name != "SingerConfig" || elm["Title"] == null || elm["Size"] == null
				|| elm["RootImageName"] == null || elm["Images"] == null)
			{
				throw new Exception("not a singer file: " + _configPath);
			}
			title = elm["Title"].InnerText;
			Point p = ToPoint(elm["Size"].InnerText);
			size = new Size(p.X, p.Y);

			if (elm["Triggers"] != null)
			{
				foreach (XmlElement t in elm["Triggers"].GetElementsByTagName("Trigger"))
				{
					triggers.AddTrigger(new Trigger(t));
				}
			}

			// Names are looked up only after every part is read, so a part may name a later one.
			List<Action> links = new List<Action>();
			foreach (XmlNode n in elm["Images"].ChildNodes)
			{
				XmlElement e = n as XmlElement;
				SingerImageBase image;
				if (e == null)
				{
					continue;
				}
				if (e.Name == "Image")
				{
					SingerImageImage i = new SingerImageImage(this, _dir);
					i.Filename = e.GetAttribute("path");
					image = i;
				}
				else if (e.Name == "Animation")
				{
					SingerImageAnimation a = new SingerImageAnimation(this, Convert.ToInt32(e.GetAttribute("count")), _dir);
					a.Interval = Convert.ToDouble(e.GetAttribute("interval"), CultureInfo.InvariantCulture);
					AddSlots(links, e, a.Images, a.Offsets);
					image = a;
				}
				else if (e.Name == "Set")
				{
					SingerImageSet s = new SingerImageSet(this, Convert.ToInt32(e.GetAttribute("count")));
					AddSlots(links, e, s.Images, s.Offsets);
					image = s;
				}
				else
				{
					continue;
				}
				image.Name = e.GetAttribute("name");
				p = ToPoint(e.GetAttribute("size"));
				image.ImageSize = new Size(p.X, p.Y);
				if (e.HasAttribute("center"))
				{
					image.Center = ToPoint(e.GetAttribute("center"));
				}
				if (e.HasAttribute("trigger"))
				{
					image.Trigger = triggers.GetTrigger(e.GetAttribute("trigger"));
				}
				images[image.Name] = image;
			}

			SingerImageMouth mouth = new SingerImageMouth(this);
			images[mouth.Name] = mouth;
			if (elm["Mouths"] != null)
			{
				foreach (XmlNode n in elm["Mouths"].ChildNodes)
				{
					XmlElement e = n as XmlElement;
					if (e == null || (e.Name != "Default" && e.Name != "Attach"))
					{
						continue;
					}
					hasMouths = true;
					links.Add(() => mouth.AddSymbol(
						e.HasAttribute("text") ? e.GetAttribute("text") : null,
						e.HasAttribute("symbol") ? e.GetAttribute("symbol") : null,
						Find(e.GetAttribute("imageName")), e.Name == "Default"));
				}
			}

			foreach (Action link in links)
			{
				link();
			}
			root = Find(elm["RootImageName"].InnerText);
		}

		/// <summary>
		/// Child Image elements (index, imageName, optional offset) fill the slots once all names
		/// are known; a slot left empty throws.
		/// </summary>
		private void AddSlots(List<Action> _links, XmlElement _elm, SingerImageBase[] _images, Point[] _offsets)
		{
			foreach (XmlElement c in _elm.GetElementsByTagName("Image"))
			{
				int index = Convert.ToInt32(c.GetAttribute("index"));
				if (c.HasAttribute("offset"))
				{
					_offsets[index] = ToPoint(c.GetAttribute("offset"));
				}
				_links.Add(() => _images[index] = Find(c.GetAttribute("imageName")));
			}
			_links.Add(() => {
				// An Animation slot no Image fills holds the one before it.
				for (int i = 1; i < _images.Length && _elm.Name == "Animation"; i++)
				{
					if (_images[i] == null)
					{
						_images[i] = _images[i - 1];
					}
				}
				if (Array.IndexOf(_images, null) >= 0)
				{
					throw new Exception("empty slot in " + _elm.GetAttribute("name"));
				}
			});
		}

		private SingerImageBase Find(string _name)
		{
			if (!images.ContainsKey(_name))
			{
				throw new Exception("unknown image: " + _name);
			}
			return images[_name];
		}

		/// <summary>
		/// "x,y", spaces allowed.
		/// </summary>
		private static Point ToPoint(string _text)
		{
			string[] xy = _text.Split(',');
			return new Point(Convert.ToInt32(xy[0].Trim()), Convert.ToInt32(xy[1].Trim()));
		}

		public string Title
		{
			get { return title; }
		}

		public Size GetSize()
		{
			return size;
		}

		public SingerImageBase GetRootImage()
		{
			return root;
		}

		public bool HasMouthImages()
		{
			return hasMouths;
		}

		public override string ToString()
		{
			return title;
		}
	}
}
