/*
 * Renders a text string into a cached transparent bitmap and exposes it as a graphic object. Font,
 * color, edge mode and edge color start from Config. They change through the settings dialog, the
 * property panel or Load. After each change, DrawImage measures the text, fits the buffer to that
 * size and paints it, and GetImage hands back that same buffer. The dialog, Save and Load carry
 * the same five values. The font is owned here, so replacing it disposes the previous one.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml;
using TelnoNo.Plugins.Bases;
using System.Drawing.Text;

namespace TelnoNo.Plugins.Extensions.TextObject
{
	/// <summary>
	/// テキストを表示するプラグイン
	/// </summary>
	public class TextObject : GraphicObject
	{
		/// <summary>
		/// Built once and returned by GetPropertyControl, so the same panel is shown for this
		/// object every time.
		/// </summary>
		PropertyControl propertyControl;
		System.Drawing.Bitmap buffer = null;
		System.Drawing.Font font = null;
		string text = "";
		System.Drawing.Color color = System.Drawing.Color.Black;
		/// <summary>
		/// A 1 by 1 bitmap whose Graphics is used only to measure text, so a size is known before
		/// any buffer exists.
		/// </summary>
		System.Drawing.Bitmap dummy = null;
		System.Drawing.Graphics dummyGraphics = null;

		/// <summary>
		/// 0 draws plain text, 1 a thin outline and any other value the blurred edge.
		/// </summary>
		int futimode = 0;
		Color futicolor = System.Drawing.Color.Black;

        /// <summary>
        /// テキストプラグインのコンストラクタ
        /// </summary>
		public TextObject() :
			base("テキスト", "テキストを表示する。")
		{
			this.propertyControl = new PropertyControl(this);

			this.dummy = new Bitmap(1, 1);
			this.dummyGraphics = Graphics.FromImage(this.dummy);

			Config c = Config.GetIncetance();
			// When no font is stored in Config, a 12 point default is used. Otherwise the stored
			// converter string is parsed.
			if (c.DefaultFont == "")
			{
				this.font = new Font("MS P ゴシック", 12);
			}
			else
			{
				System.Drawing.FontConverter fc = new System.Drawing.FontConverter();
				this.font = (System.Drawing.Font)fc.ConvertFromString(c.DefaultFont);
			}
			this.color = System.Drawing.Color.FromArgb(c.DefautColor.R, c.DefautColor.G, c.DefautColor.B);

			this.futimode = c.FutiMode;
			this.futicolor = System.Drawing.Color.FromArgb(c.FutiColor.R, c.FutiColor.G, c.FutiColor.B);
		}

		/// <summary>
		/// Reuses the buffer while its size is unchanged; otherwise it disposes the buffer and
		/// makes a new one. A zero area, such as 0 by 20, leaves the field null and returns null,
		/// which DrawImage treats as nothing to draw.
		/// </summary>
		System.Drawing.Bitmap GetBuffer(Size _size)
		{
			if (buffer == null || buffer.Width != _size.Width || buffer.Height != _size.Height)
			{
				if (buffer != null)
				{
					buffer.Dispose();
				}
				if (_size.Width * _size.Height == 0)
				{
					buffer = null;
					return buffer;
				}
				buffer = new System.Drawing.Bitmap(_size.Width, _size.Height);
			}
			return buffer;
		}

		internal void DrawImage()
		{
			SizeF size = this.dummyGraphics.MeasureString(this.text, this.font);
			Bitmap buffer = this.GetBuffer(size.ToSize());
			if (buffer == null)
			{
				return;
			}


			using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(buffer))
			{
				// The buffer is cleared to transparent because it is reused between draws and only
				// the glyphs should show.
				graphics.Clear(System.Drawing.Color.Transparent);
				if (futimode == 0)
				{
					// 縁なし
					graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
					using (System.Drawing.Brush brush = new SolidBrush(this.color))
					{
						graphics.DrawString(this.text, this.font, brush, 0, 0);
					}
				}
				else
				{
					graphics.SmoothingMode = SmoothingMode.HighQuality;
					using var path = new GraphicsPath();
					path.AddString(this.text, this.font.FontFamily, (int)this.font.Style, this.font.Size * 1.3f, new System.Drawing.Point(0, 0), StringFormat.GenericDefault);

					using System.Drawing.Brush textbrush = new SolidBrush(this.color);

					// In both edge branches the edge is stroked first and the text is filled over
					// it afterwards, so the fill covers the inner half of each stroke.
					if (futimode == 1)
					{
						// 縁細線
						using System.Drawing.Brush linebrush = new SolidBrush(this.futicolor);
						using System.Drawing.Pen pen = new System.Drawing.Pen(linebrush, 2);
						graphics.DrawPath(pen, path);
					}
					else
					{
						// 縁ぼかし
						for (int i = 9; i > 0; i -= 2)
						{
							// The loop makes five passes, with i = 9, 7, 5, 3 and 1. Alpha 255 / i
							// gives 28, 36, 51, 85 and 255, and the pen width i / 2 gives 4, 3, 2,
							// 1 and 0. Wide faint strokes go down first, with narrower, more
							// opaque ones on top.
							int alpha = 255 / i;
							using System.Drawing.Brush linebrush = new SolidBrush(System.Drawing.Color.FromArgb(alpha, this.futicolor));
							using System.Drawing.Pen pen = new System.Drawing.Pen(linebrush, i / 2);
							graphics.DrawPath(pen, path);
						}
					}

					// 文字描画
					graphics.FillPath(textbrush, path);
				}
			}
		}


		/// <summary>
		/// 設定ダイアログを表示する
		/// </summary>
		public override bool ShowSettingDialog()
		{
			// Returns false and changes nothing unless the dialog ends with OK. On OK all five
			// values are taken and written to Config as new defaults, the bitmap is redrawn and
			// the panel is refreshed.
			using (TextForm textForm = new TextForm())
			{
				textForm.Body = this.text;
				textForm.SelectedColor = this.color;
				textForm.SelectedFont = this.font;
				textForm.FutiMode = this.FutiMode;
				textForm.SelectedFutiColor = this.futicolor;

				if (textForm.ShowDialog() != DialogResult.OK)
				{
					return false;
				}

				this.text = textForm.Body;
				// The old font is disposed only when the dialog returns a different object, so a
				// font the user kept stays alive.
				if (this.font != null && this.font != textForm.SelectedFont)
				{
					this.font.Dispose();
				}
				this.font = textForm.SelectedFont;
				this.color = textForm.SelectedColor;
				this.futimode = textForm.FutiMode;
				this.futicolor = textForm.SelectedFutiColor;

				Config c = Config.GetIncetance();

				// フォント、色、縁の情報をコンフィグに設定する。
				System.Drawing.FontConverter fc = new System.Drawing.FontConverter();
				c.DefaultFont = fc.ConvertToString(this.font);
				c.DefautColor = new Config.RGBSet(this.color.R, this.color.G, this.color.B);
				c.FutiMode = this.futimode;
				c.FutiColor = new Config.RGBSet(this.futicolor.R, this.futicolor.G, this.futicolor.B);

				this.DrawImage();
				this.propertyControl.Refresh();
				
				return true;
			}
		}

		/// <summary>
		/// イメージのサイズを取得する
		/// </summary>
		/// <returns></returns>
		public override Size GetImageSize()
		{
			// With no text to draw there is no buffer; the size is then -1 by -1, as for an image
			// that can't be read.
			Image image = this.GetImage(0);
			return image == null ? new Size(-1, -1) : image.Size;
		}

		/// <summary>
		/// イメージを取得する
		/// </summary>
		/// <returns></returns>
		public override System.Drawing.Image GetImage(double _time)
		{
			// The time is ignored. This is the buffer DrawImage last filled, and it is null before
			// any draw or after one with zero area.
			return buffer;
		}
		/// <summary>
		/// お気に入りに出力する名称を設定する
		/// </summary>
		/// <returns></returns>
		public override string GetFavoriteName()
		{
			if (this.text == null)
			{
				return "テキスト";
			}
			// Names longer than ten characters are cut, so "Hello world!!" becomes "Hello
			// worl...".
			if (this.text.Length > 10)
			{
				return this.text.Substring(0, 10) + "...";
			}
			return this.text;
		}
		public override System.Windows.Forms.Control GetPropertyControl()
		{
			return this.propertyControl;
		}

		/// <summary>
		/// XMLDocumentから値を読み出す
		/// </summary>
		/// <param name="_doc">値を読み出すドキュメント</param>
		/// <param name="_elm">値を読み出すエレメント</param>
		/// <returns>false:失敗 true:成功</returns>
		public override bool Load(XmlDocument _doc, XmlElement _elm)
		{
			// Comment nodes are skipped and unknown element names are ignored. Each value is read
			// from the element's first child node; the text, which may be empty, from its inner text.
			foreach (XmlNode n in _elm.ChildNodes)
			{
				if (n is XmlComment)
				{
					continue;
				}
				// A missing child node or a non-numeric value throws out of this method, since
				// Load returns true whenever it finishes.
				switch (n.Name)
				{
					case "Text":
						this.text = n.InnerText;
						break;
					case "Color":
						// The value is the signed ARGB integer written by Save, for example
						// -16777216 for opaque black.
						this.color = System.Drawing.Color.FromArgb((Convert.ToInt32(n.ChildNodes[0].Value)));
						break;
					case "Font":
						FontConverter fc = new FontConverter();
						// The font is set through the property so the previous font is disposed.
						this.Font = (System.Drawing.Font)fc.ConvertFromString(n.ChildNodes[0].Value);
						break;
					case "FutiMode":
						this.futimode = Convert.ToInt16(n.ChildNodes[0].Value);
						break;
					case "FutiColor":
						this.futicolor = System.Drawing.Color.FromArgb((Convert.ToInt32(n.ChildNodes[0].Value)));
						break;
					default:
						break;
				}
			}

			// The bitmap is redrawn once after all elements are read, so it matches the loaded
			// values whatever order they came in.
			this.DrawImage();

			return true;
		}

		/// <summary>
		/// XMLDocumentに値を保存する
		/// </summary>
		/// <param name="_doc">値を書き込むドキュメント</param>
		/// <param name="_elm">値を書き込むエレメント</param>
		/// <returns>false:失敗 true:成功</returns>
		public override bool Save(XmlDocument _doc, XmlElement _elm)
		{
			// テキスト
			XmlElement element = _doc.CreateElement("Text");
			// Each value is written as text. The colors are ARGB integers and the font is a
			// converter string, the forms Load parses back.
			element.AppendChild(_doc.CreateTextNode(this.text));
			_elm.AppendChild(element);

			// 色
			element = _doc.CreateElement("Color");
			element.AppendChild(_doc.CreateTextNode(this.color.ToArgb().ToString()));
			_elm.AppendChild(element);

			// フォント
			FontConverter fc = new FontConverter();
			element = _doc.CreateElement("Font");
			element.AppendChild(_doc.CreateTextNode(fc.ConvertToString(this.font)));
			_elm.AppendChild(element);

			// 縁タイプ
			element = _doc.CreateElement("FutiMode");
			element.AppendChild(_doc.CreateTextNode(Convert.ToString(this.futimode)));
			_elm.AppendChild(element);

			// 縁の色
			element = _doc.CreateElement("FutiColor");
			element.AppendChild(_doc.CreateTextNode(this.futicolor.ToArgb().ToString()));
			_elm.AppendChild(element);

			return true;
		}

		/// <summary>
		/// プラグインごとの設定ファイルを保存可能か。
		/// </summary>
		/// <returns>true:保存可能 false:保存不可能</returns>
		public override bool HasPluginConfig()
		{
			return true;
		}

		/// <summary>
		/// プラグインごとの設定ファイルを保存する
		/// </summary>
		/// <param name="_filename">ファイル名</param>
		/// <returns>true:保存成功 false:保存失敗</returns>
		public override bool SavePluginConfig(string _filename)
		{
			return Config.Save(_filename);
		}

		/// <summary>
		/// プラグインごとの設定ファイルを読み込む
		/// </summary>
		/// <param name="_filename">ファイル名</param>
		/// <returns>true:読込成功 false:読込失敗</returns>
		public override bool LoadPluginConfig(string _filename)
		{
			return Config.Load(_filename);
		}


		internal Color Color { get { return this.color; } set { this.color = value; } }
		internal int FutiMode { get { return this.futimode; } set { this.futimode = value; } }
		internal Color FutiColor { get { return this.futicolor; } set { this.futicolor = value; } }
		/// <summary>
		/// Replacing the font disposes the previous one unless it is the same object.
		/// </summary>
		internal Font Font { get { return this.font; } set { if (this.font != null && this.font != value) { this.font.Dispose(); } this.font = value; } }
		internal string Text { get { return this.text; } set { this.text = value; } }

		public override Image GetTypeIcon()
		{
			return null;
		}
	}
}
