/*
 * Exercises the image and text graphic plug-ins, the extension mappings that build objects for
 * sound, project and image files, the plug-in configs, the project-relative path rules of
 * ApplicationManager, and two WinForms views. Tests that touch the ApplicationManager instance
 * share one xUnit collection, so they do not run in parallel with each other. Several tests keep
 * the project file name, the text defaults or the shared draw list as they found them and put them
 * back in a finally block. Two helpers write small PNG files and give fresh XML elements that
 * tests save into and load from.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using TelnoNo.Draws;
using TelnoNo.Forms;
using TelnoNo.Managers;
using TelnoNo.Others;
using TelnoNo.Plugins.Bases;
using TelnoNo.Plugins.Extensions.SimpleImage;
using TelnoNo.Plugins.Extensions.TextObject;
using Xunit;
using ImageConfig = TelnoNo.Plugins.Extensions.SimpleImage.Config;
using Sound = TelnoNo.Plugins.Extensions.DefaultExtMapping;
using TextConfig = TelnoNo.Plugins.Extensions.TextObject.Config;

namespace TelnoNo.Tests
{
	/// <summary>
	/// The graphic-object plug-ins SimpleImage and TextObject and the mappings of DefaultExtMapping.
	/// </summary>
	[Collection("ApplicationManager")]
	public class GraphicPluginTests
	{
		/// <summary>
		/// Writes a 3x2 PNG with _color at the top-left pixel and returns the path, so a call can
		/// be handed straight to CreateObject. The folder is created first so that nested paths
		/// such as images/a.png can be written.
		/// </summary>
		static string NewPng(string _file, Color _color)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(_file));
			using (Bitmap bitmap = new Bitmap(3, 2))
			{
				bitmap.SetPixel(0, 0, _color);
				bitmap.Save(_file, ImageFormat.Png);
			}
			return _file;
		}

		/// <summary>
		/// Each call builds its own XmlDocument with an Object root, so the element passed to Save
		/// or Load never shares an OwnerDocument with another test.
		/// </summary>
		static XmlElement NewElement()
		{
			XmlDocument doc = new XmlDocument();
			return (XmlElement)doc.AppendChild(doc.CreateElement("Object"));
		}

		[Fact]
		public void SimpleImageFromThePngMappingDrawsTheFile()
		{
			string dir = TestFiles.NewFolder();
			// The png mapping's CreateObject gives a SimpleImage for the path, and the 3x2 size
			// and the red first pixel show the file was read.
			SimpleImage image = (SimpleImage)new png().CreateObject(NewPng(Path.Combine(dir, "a.png"), Color.Red));
			Assert.Equal(new Size(3, 2), image.GetImageSize());
			Assert.Equal(Color.Red.ToArgb(), ((Bitmap)image.GetImage(0)).GetPixel(0, 0).ToArgb());

			// a new file name is read again, not the cached image
			image.FileName = NewPng(Path.Combine(dir, "b.png"), Color.Blue);
			Assert.Equal(Color.Blue.ToArgb(), ((Bitmap)image.GetImage(0)).GetPixel(0, 0).ToArgb());

			// A file that is not an image and a file that does not exist both report the size (-1,
			// -1) rather than throwing.
			string bad = Path.Combine(dir, "bad.png");
			File.WriteAllText(bad, "not an image");
			Assert.Equal(new Size(-1, -1), ((SimpleImage)new png().CreateObject(bad)).GetImageSize());
			Assert.Equal(new Size(-1, -1), ((SimpleImage)new png().CreateObject(Path.Combine(dir, "none.png"))).GetImageSize());
		}

		[Fact]
		public void SimpleImageSaveLoadKeepsTheFileThroughTheRelativePath()
		{
			// The project file name is global state, so it is kept here and put back in finally
			// for the tests that follow.
			ApplicationManager app = ApplicationManager.GetInstance();
			string project = app.ProjectFileName;
			try
			{
				string dir = TestFiles.NewFolder();
				// With the project file in dir, saving stores the image path relative to dir:
				// dir/images/a.png is written as images/a.png.
				app.ProjectFileName = Path.Combine(dir, "project.rsp");
				string file = NewPng(Path.Combine(dir, "images", "a.png"), Color.Red);
				XmlElement elm = NewElement();
				((SimpleImage)new png().CreateObject(file)).Save(elm.OwnerDocument, elm);
				Assert.Equal(Path.Combine("images", "a.png"), elm["FileName"].InnerText);

				SimpleImage loaded = new SimpleImage();
				// Load turns the stored relative name back into the full path through the project
				// folder.
				loaded.Load(elm.OwnerDocument, elm);
				Assert.Equal(file, loaded.FileName);
				Assert.Equal(new Size(3, 2), loaded.GetImageSize());

				// an object whose file is not chosen yet, read back as from the saved file
				elm = NewElement();
				new SimpleImage().Save(elm.OwnerDocument, elm);
				// Setting InnerXml to itself reparses the saved XML, so the empty FileName element
				// has no text child, as when read from disk; Load must still give "".
				elm.InnerXml = elm.InnerXml;
				loaded.Load(elm.OwnerDocument, elm);
				Assert.Equal("", loaded.FileName);
			}
			finally
			{
				app.ProjectFileName = project;
			}
		}

		[Theory]
		[InlineData(0)]
		[InlineData(1)]
		[InlineData(2)]
		public void TextObjectAfterLoadDrawsItsTextInItsColour(int _futiMode)
		{
			XmlElement elm = NewElement();
			// Colours are written as ToArgb integers and the font as a "name, size" string. Each
			// of the outline modes 0, 1 and 2 is run.
			elm.InnerXml = "<Text>Ag</Text><Color>" + Color.Red.ToArgb() + "</Color><Font>DejaVu Sans, 28pt</Font>"
				+ "<FutiMode>" + _futiMode + "</FutiMode><FutiColor>" + Color.Blue.ToArgb() + "</FutiColor>";
			TextObject text = new TextObject();
			text.Load(elm.OwnerDocument, elm);

			Bitmap image = (Bitmap)text.GetImage(0);
			// A 28pt "Ag" should give an image over 20 pixels each way; every pixel is then
			// collected for the colour checks below.
			Assert.True(image.Width > 20 && image.Height > 20);
			Color[] pixels = Enumerable.Range(0, image.Width * image.Height)
				.Select(i => image.GetPixel(i % image.Width, i / image.Width)).ToArray();
			Assert.Contains(Color.Red.ToArgb(), pixels.Select(c => c.ToArgb()));
			// the outline (縁) shows only in modes 1 and 2
			Assert.Equal(_futiMode != 0, pixels.Any(c => c.A > 0 && c.B > 150 && c.R < 50));
			// Some pixels stay fully transparent, so the area around the text is not painted over.
			Assert.Contains(pixels, c => c.A == 0);
		}

		[Fact]
		public void TextObjectSaveLoadKeepsEverySetting()
		{
			TextObject text = new TextObject();
			// nothing drawn yet: no size
			Assert.Equal(new Size(-1, -1), text.GetImageSize());
			// Two-line non-ASCII text, a bold italic font and a colour with alpha 128 make sure
			// each setting survives the round trip, not only the defaults.
			text.Text = "二行の\nテキスト";
			text.Font = new Font("DejaVu Serif", 15, FontStyle.Bold | FontStyle.Italic);
			text.Color = Color.FromArgb(128, 10, 20, 30);
			text.FutiMode = 2;
			text.FutiColor = Color.FromArgb(40, 50, 60);
			XmlElement elm = NewElement();
			text.Save(elm.OwnerDocument, elm);

			TextObject loaded = new TextObject();
			loaded.Load(elm.OwnerDocument, elm);
			Assert.Equal(text.Text, loaded.Text);
			Assert.Equal(text.Font, loaded.Font);
			// Colours are compared as ARGB integers, because Color equality also compares whether
			// a colour is a named one.
			Assert.Equal(text.Color.ToArgb(), loaded.Color.ToArgb());
			Assert.Equal(2, loaded.FutiMode);
			Assert.Equal(text.FutiColor.ToArgb(), loaded.FutiColor.ToArgb());

			text.Text = "";
			elm = NewElement();
			text.Save(elm.OwnerDocument, elm);
			// read back as from the saved file, where <Text /> has no child node
			elm.InnerXml = elm.InnerXml;
			loaded.Load(elm.OwnerDocument, elm);
			Assert.Equal("", loaded.Text);
		}

		[Fact]
		public void EachMappingReturnsTheHolderOrObjectForItsExtension()
		{
			// Each sound or project mapping reports its extension and returns its holder type with
			// the file name kept.
			Assert.Equal("wav", new Sound.wave().Extension);
			Assert.Equal("a.wav", Assert.IsType<ExtMapSound>(new Sound.wave().CreateObject("a.wav")).Filename);
			Assert.Equal("mp3", new Sound.mp3().Extension);
			Assert.Equal("a.mp3", Assert.IsType<ExtMapSound>(new Sound.mp3().CreateObject("a.mp3")).Filename);
			Assert.Equal("rsp", new Sound.rsp().Extension);
			Assert.Equal("a.rsp", Assert.IsType<ExtMapRSP>(new Sound.rsp().CreateObject("a.rsp")).Filename);
			// For the image mappings the mapping's Name must equal its Extension, and the name
			// gives the test file, e.g. png gives a.png.
			foreach (ExtensionMapping mapping in new ExtensionMapping[] { new png(), new gif(), new jpg(), new jpeg(), new bmp() })
			{
				string file = "a." + mapping.Name;
				Assert.Equal(mapping.Name, mapping.Extension);
				Assert.Equal(file, Assert.IsType<SimpleImage>(mapping.CreateObject(file)).FileName);
			}
		}

		[Fact]
		public void PluginConfigsSaveAndLoad()
		{
			string dir = TestFiles.NewFolder();
			// The image config is a shared instance: its FilePath is saved, cleared and loaded
			// back, so the final value can only have come from the file.
			ImageConfig.GetIncetance().FilePath = "/images";
			Assert.True(new SimpleImage().SavePluginConfig(Path.Combine(dir, "image.xml")));
			ImageConfig.GetIncetance().FilePath = "";
			Assert.True(new SimpleImage().LoadPluginConfig(Path.Combine(dir, "image.xml")));
			Assert.Equal("/images", ImageConfig.GetIncetance().FilePath);

			// The current text defaults are written to saved before they are changed, and finally
			// loads them back so later tests start from them.
			string saved = Path.Combine(dir, "saved.xml");
			TextConfig.GetIncetance();
			TextConfig.Save(saved);
			try
			{
				TextConfig.GetIncetance().DefaultFont = "DejaVu Serif, 15pt";
				TextConfig.GetIncetance().DefautColor = new TextConfig.RGBSet(1, 2, 3);
				Assert.True(new TextObject().SavePluginConfig(Path.Combine(dir, "text.xml")));
				TextConfig.GetIncetance().DefaultFont = "";
				Assert.True(new TextObject().LoadPluginConfig(Path.Combine(dir, "text.xml")));
				// a new text object starts with the loaded font and colour
				TextObject text = new TextObject();
				// A new TextObject takes its font and colour from the loaded defaults: "DejaVu
				// Serif, 15pt" gives Font("DejaVu Serif", 15), and RGBSet(1, 2, 3) gives
				// FromArgb(1, 2, 3).
				Assert.Equal(new Font("DejaVu Serif", 15), text.Font);
				Assert.Equal(Color.FromArgb(1, 2, 3).ToArgb(), text.Color.ToArgb());
			}
			finally
			{
				TextConfig.Load(saved);
			}
		}

		[Fact]
		public void PathsAreRelativeToTheProjectFolderOnlyWhenThereIsAProject()
		{
			ApplicationManager app = ApplicationManager.GetInstance();
			string project = app.ProjectFileName;
			try
			{
				// With no project set, both conversions return the path unchanged.
				app.ProjectFileName = null;
				Assert.Equal("/x/a.png", app.ToRelativePath("/x/a.png"));
				Assert.Equal("a.png", app.ToFullPath("a.png"));

				string dir = TestFiles.NewFolder();
				// The project is in dir/projects and the image in dir/images, so the relative path
				// climbs one level to ../images/a b.png. The space is kept, and ToFullPath undoes
				// the conversion.
				app.ProjectFileName = Path.Combine(dir, "projects", "p.rsp");
				string file = Path.Combine(dir, "images", "a b.png");
				Assert.Equal(Path.Combine("..", "images", "a b.png"), app.ToRelativePath(file));
				Assert.Equal(file, app.ToFullPath(app.ToRelativePath(file)));
			}
			finally
			{
				app.ProjectFileName = project;
			}
		}

		/// <summary>
		/// Leaving the boxes of the placing dialog: an unedited start or end keeps its mode, and a
		/// transparency or end scale that is not a number is refused with a message and set back.
		/// </summary>
		[Fact]
		public void PlacingDialogKeepsTheModesOfUneditedTimesAndSetsBackBadNumbers()
		{
			// Counts the message boxes closed by the timer below.
			int boxes = 0;
			using (AddEditTimeUnitForm form = new AddEditTimeUnitForm())
			using (Timer closer = new Timer { Interval = 100 })
			{
				// Every 100 ms the timer closes any open form whose type name is MessageBoxForm,
				// so a message raised during validation does not block the test; each close is
				// counted.
				closer.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray()) { boxes++; f.Close(); } };
				closer.Start();
				form.Show();
				// A first validation with the boxes untouched sets the starting values. Then three
				// boxes are given "x", which must raise three messages and leave the values 0, 0
				// and 2.
				form.EndScaleValue = 2;
				form.ValidateChildren();
				foreach (string box in new[] { "textBoxSukeSuke", "textBoxSukeSukeEnd", "textBoxEndScale" })
					form.Controls.Find(box, true)[0].Text = "x";
				form.ValidateChildren();

				Assert.Equal(3, boxes);
				Assert.Equal((true, true, 0.0, 0.0, 2.0), (form.StartFirst, form.EndLast, form.SukeSuke, form.SukeSukeEnd, form.EndScaleValue));
			}
		}

		[Fact]
		public void ObjectListShowsNamesAndTheChosenObjectsFilledPanel()
		{
			// An image without a file shows a fixed name, and an image with a file shows the name
			// without folder and extension: /x/sun.png shows as sun.
			Assert.Equal("静止画像", new DrawObject(new SimpleImage()).ToString());
			Assert.Equal("sun", new DrawObject((SimpleImage)new png().CreateObject("/x/sun.png")).ToString());
			XmlElement elm = NewElement();
			elm.InnerXml = "<Text>0123456789AB</Text>";
			TextObject text = new TextObject();
			text.Load(elm.OwnerDocument, elm);
			// Text longer than ten characters is cut to its first ten plus "...", so 0123456789AB
			// shows as 0123456789....
			Assert.Equal("0123456789...", new DrawObject(text).ToString());

			// the list shows the chosen object's panel holding that object's values
			System.ComponentModel.BindingList<DrawObject> draws = ApplicationManager.GetInstance().DrawObjectManager.Draws;
			DrawObject draw = new DrawObject(text);
			using (Form form = new Form())
			{
				ObjectsControl list = new ObjectsControl();
				form.Controls.Add(list);
				form.Show();
				draws.Add(draw);
				try
				{
					// Choosing the draw in the control's only ListBox brings up that text object's
					// panel, whose only TextBox must hold its text.
					list.Controls.OfType<ListBox>().Single().SelectedItem = draw;
					Assert.Equal("0123456789AB", text.GetPropertyControl().Controls.OfType<TextBox>().Single().Text);
					// a new outline in the panel redraws the preview
					int redraws = 0;
					EventHandler redraw = (s, e) => redraws++;
					ApplicationManager.GetInstance().PreviewManager.Redraw += redraw;
					ComboBox outline = (ComboBox)text.GetPropertyControl().Controls.Find("cboFutiMode", true)[0];
					// Moving to the next of the three outline modes, with 2 wrapping to 0, must
					// raise Redraw exactly once. The handler is removed before the assert.
					outline.SelectedIndex = (outline.SelectedIndex + 1) % 3;
					ApplicationManager.GetInstance().PreviewManager.Redraw -= redraw;
					Assert.Equal(1, redraws);
				}
				finally
				{
					draws.Remove(draw);
				}
			}
		}
	}
}
