/*
 * Finds plug-in types in the DLLs of the program folder, sorts them into menus by base type, and
 * shows the shared canvas as a zoomed preview. Files that are dropped, passed as arguments or
 * chosen from the menus reach OpenFile, OpenProject or SaveProject. These fill or read the
 * singleton ApplicationManager's draw-object list, timeline and sound. Place ties a new
 * GraphicObject to a DrawObject and to a TimeUnit built from the AddEditTimeUnitForm dialog. The
 * preview follows the PreviewManager.Redraw event, so any change that calls RefreshDraw repaints
 * it. Plug-in configs load at startup and are saved when the form closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using TelnoNo.Draws;
using TelnoNo.Forms;
using TelnoNo.Managers;
using TelnoNo.Others;
using TelnoNo.Plugins;
using TelnoNo.Plugins.Bases;
using TelnoNo.RSTimeTable;
using TelnoNo.TimeLines;

namespace TelnoNo.PluginHost
{
	/// <summary>
	/// An example host: it stands in for the newer TelnoNo main window, which is not here. It loads
	/// the plug-ins beside it, shows the canvas preview and offers each plug-in's job.
	/// </summary>
	class HostForm : Form
	{
		/// <summary>
		/// LoadPlugins fills this once, before the menus are built. OpenFile and OpenProject search
		/// it, so a type whose DLL was not loaded can neither open files nor be restored from a
		/// project.
		/// </summary>
		List<PluginBase> plugins = new List<PluginBase>();
		PictureBox preview = new PictureBox();
		/// <summary>
		/// ShowObjectList creates this on first use and keeps it for the life of the form.
		/// </summary>
		ObjectsControlForm objectsForm;

		[STAThread]
		static void Main(string[] _args)
		{
			Application.EnableVisualStyles();
			Application.Run(new HostForm(_args));
		}

		public HostForm(string[] _args)
		{
			Text = "TelnoNo Plug-in Host";
			ClientSize = new Size(680, 540);
			AllowDrop = true;
			// Only file drops are accepted; any other data shows the no-drop cursor.
			DragEnter += (s, e) => e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
			// Each dropped path goes through OpenFile in turn, so an unsupported file gets its own
			// message and the rest are still opened.
			DragDrop += (s, e) => Array.ForEach((string[])e.Data.GetData(DataFormats.FileDrop), OpenFile);

			preview.Dock = DockStyle.Fill;
			preview.SizeMode = PictureBoxSizeMode.Zoom;
			preview.BackColor = Color.Gray;
			Controls.Add(preview);

			// Must run before the loop below, because the menus are built from the plugins list.
			// Plug-ins are not reloaded later.
			LoadPlugins();
			MenuStrip menu = new MenuStrip();
			ToolStripMenuItem file = new ToolStripMenuItem("ファイル");
			file.DropDownItems.Add("プロジェクトを開く...", null, (s, e) => { string f = AskFile(new OpenFileDialog()); if (f != null) OpenProject(f); });
			file.DropDownItems.Add("プロジェクトを保存...", null, (s, e) => { string f = AskFile(new SaveFileDialog()); if (f != null) SaveProject(f); });
			ToolStripMenuItem readers = new ToolStripMenuItem("テーブル");
			ToolStripMenuItem objects = new ToolStripMenuItem("オブジェクト");
			ToolStripMenuItem outputs = new ToolStripMenuItem("出力");
			ToolStripMenuItem settings = new ToolStripMenuItem("設定");
			foreach (PluginBase plugin in plugins)
			{
				// Each lambda below captures this local, so every menu item stays tied to its own
				// plug-in.
				PluginBase p = plugin;
				// The checks are independent, so a plug-in with a config dialog also appears under
				// the settings menu next to its type menu.
				if (p is TelnoNoReader)
					readers.DropDownItems.Add(p.Name, null, (s, e) => KeepTable(((TelnoNoReader)p).CreateTable()));
				if (p is GraphicObject)
					objects.DropDownItems.Add(p.Name, null, (s, e) => NewObject(p.GetType()));
				if (p is Output)
					outputs.DropDownItems.Add(p.Name, null, (s, e) => ((Output)p).Practice());
				if (p.HasPluginConfigDialog())
					settings.DropDownItems.Add(p.Name, null, (s, e) => p.ShowPluginConfigDialog());
			}
			// The object list entry always comes after the plug-in entries.
			objects.DropDownItems.Add("オブジェクトリスト", null, (s, e) => ShowObjectList());
			ToolStripMenuItem play = new ToolStripMenuItem("再生/停止");
			play.Click += (s, e) => PlayStop();
			menu.Items.AddRange(new ToolStripItem[] { file, readers, objects, outputs, settings, play });
			// The menu is added after the Fill-docked preview, so it sits at the back of the
			// z-order and is docked first. The preview then fills only the space below it.
			Controls.Add(menu);
			MainMenuStrip = menu;

			// Every RefreshDraw and every playback tick repaints the preview. The handler stays
			// attached to the singleton for as long as the program runs.
			ApplicationManager.GetInstance().PreviewManager.Redraw += (s, e) => DrawPreview();
			// Arguments are opened on Shown rather than in the constructor, so dialogs and message
			// boxes appear over a visible form.
			Shown += (s, e) => Array.ForEach(_args, OpenFile);
			// Draws the empty canvas once, so the preview has an image before anything is loaded.
			DrawPreview();
		}

		/// <summary>
		/// Every public non-abstract PluginBase type of the DLLs beside the program, with its config
		/// loaded from the file beside it.
		/// </summary>
		void LoadPlugins()
		{
			// Only the program folder itself is scanned, not its subfolders, and every DLL in it
			// is tried.
			foreach (string dll in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
			{
				Type[] types;
				try
				{
					types = Assembly.LoadFrom(dll).GetExportedTypes();
				}
				catch
				{
					// A DLL that can't be loaded, or whose types can't be listed, is skipped
					// without a message.
					continue;
				}
				foreach (Type type in types)
				{
					// Only concrete types assignable to PluginBase pass. Interfaces count as
					// abstract here.
					if (type.IsAbstract || !typeof(PluginBase).IsAssignableFrom(type))
						continue;
					// The type needs a public parameterless constructor. CreateInstance throws
					// otherwise, and nothing here catches that.
					PluginBase plugin = (PluginBase)Activator.CreateInstance(type);
					// The config is read only when its file exists, so on first run the plug-in
					// keeps its defaults.
					if (plugin.HasPluginConfig() && File.Exists(ConfigFile(plugin)))
						plugin.LoadPluginConfig(ConfigFile(plugin));
					plugins.Add(plugin);
				}
			}
		}

		static string ConfigFile(PluginBase _plugin)
		{
			// The file is keyed by the full type name: a type A.B.Foo uses A.B.Foo.config in the
			// program folder.
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, _plugin.GetType().FullName + ".config");
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			// Every plug-in that has a config writes it on each close, creating the file that
			// LoadPlugins looks for on the next start.
			foreach (PluginBase plugin in plugins)
			{
				if (plugin.HasPluginConfig())
					plugin.SavePluginConfig(ConfigFile(plugin));
			}
			base.OnFormClosed(e);
		}

		static string AskFile(FileDialog _dialog)
		{
			// Disposes the dialog that the caller created inline.
			using (_dialog)
			{
				_dialog.Filter = "プロジェクト(*.rsp)|*.rsp";
				// Returns null on cancel, and both callers then do nothing.
				return _dialog.ShowDialog() == DialogResult.OK ? _dialog.FileName : null;
			}
		}

		void DrawPreview()
		{
			ApplicationManager application = ApplicationManager.GetInstance();
			// A fresh canvas-sized bitmap is made on each redraw. The canvas image has a
			// transparent background, so it is laid over BackColor here.
			Bitmap bitmap = new Bitmap(application.CanvasManager.Size.Width, application.CanvasManager.Size.Height);
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				g.Clear(application.CanvasManager.BackColor);
				// Draw returns its shared buffer, which the next call overwrites, so it is copied
				// into this bitmap rather than shown directly.
				g.DrawImage(application.CanvasManager.Draw(), 0, 0);
			}
			// The previous bitmap is disposed, because each redraw makes a new one.
			if (preview.Image != null)
				preview.Image.Dispose();
			preview.Image = bitmap;
			// Shows the current time and the scene length to two decimals, e.g. "1.50 / 12.00 s".
			Text = string.Format("TelnoNo Plug-in Host - {0:0.00} / {1:0.00} s", application.PreviewManager.Now, application.PreviewManager.Length);
		}

		static void PlayStop()
		{
			PreviewManager preview = ApplicationManager.GetInstance().PreviewManager;
			if (preview.IsPlaying)
			{
				preview.Stop();
				return;
			}
			// Without this reset, Play would start at or past Length and the first tick would stop
			// it at once; at the end, playback restarts from 0.
			if (preview.Now >= preview.Length)
				preview.Now = 0;
			preview.Play();
		}

		void ShowObjectList()
		{
			if (objectsForm == null)
			{
				// A tool window: closing it only hides it, so the shared object list and the
				// plug-ins' panels are not disposed with it.
				objectsForm = new ObjectsControlForm();
				// Only closes made by the user are turned into a hide. Closes caused by the owner
				// or by application exit still go through.
				objectsForm.FormClosing += (s, e) => { if (e.CloseReason == CloseReason.UserClosing) { e.Cancel = true; objectsForm.Hide(); } };
			}
			objectsForm.Show(this);
		}

		static void KeepTable(Table _table)
		{
			// Readers return null when they made no table; nothing is added then.
			if (_table != null)
				ApplicationManager.GetInstance().TimeTableManager.Tables.Add(_table);
		}

		void NewObject(Type _type)
		{
			GraphicObject graphic = (GraphicObject)Activator.CreateInstance(_type);
			// The object is placed only when its settings dialog returns true; otherwise it is
			// dropped.
			if (graphic.ShowSettingDialog())
				Place(graphic);
		}

		/// <summary>
		/// Adds the object to the scene and places it on the timeline through AddEditTimeUnitForm.
		/// </summary>
		void Place(GraphicObject _graphic)
		{
			ApplicationManager application = ApplicationManager.GetInstance();
			DrawObject draw = new DrawObject(_graphic);
			// The DrawObject joins the list before the timing dialog and stays there even when
			// that dialog is cancelled, which leaves it without a TimeUnit.
			application.DrawObjectManager.Draws.Add(draw);
			using (AddEditTimeUnitForm form = new AddEditTimeUnitForm())
			{
				form.DrawObject = draw;
				if (form.ShowDialog(this) != DialogResult.OK)
					return;
				double now = application.PreviewManager.Now;
				TimeUnit unit = new TimeUnit();
				unit.DrawObject = form.DrawObject;
				// StartFirst gives 0, StartNow gives the current time, and otherwise the entered
				// time is used. For example, Now 3.2 with StartNow gives Start 3.2.
				unit.Start = form.StartFirst ? 0 : form.StartNow ? now : form.StartTime;
				// -1 means "until the scene ends": CanvasManager draws a unit with negative End to
				// the end, and PreviewManager.Length ignores it.
				unit.End = form.EndLast ? -1 : form.EndNow ? now : form.EndTime;
				unit.ZIndex = form.ZIndex;
				unit.Position = form.Position;
				unit.Scale = form.ScaleValue;
				unit.FadeIn = form.FadeIn;
				unit.FadeOut = form.FadeOut;
				unit.Moveflg = form.Moveflg;
				unit.EndPosition = form.EndPosition;
				unit.EndScale = form.EndScaleValue;
				unit.SukeSuke = form.SukeSuke;
				unit.SukeSukeEnd = form.SukeSukeEnd;
				application.TimeLineManager.TimeUnits.Add(unit);
			}
			// Reached only after OK, because the cancel return above skips this repaint.
			application.PreviewManager.RefreshDraw();
		}

		/// <summary>
		/// A file goes through the extension mapping of its extension.
		/// </summary>
		void OpenFile(string _file)
		{
			// Lower-cased and without the dot, e.g. "Song.VSQ" gives "vsq", and a file without an
			// extension gives an empty string. Matching is exact, so a mapping must declare its
			// extension in lower case.
			string extension = Path.GetExtension(_file).TrimStart('.').ToLower();
			// The first matching plug-in in load order wins.
			ExtensionMapping mapping = (ExtensionMapping)plugins.Find(p => p is ExtensionMapping && ((ExtensionMapping)p).Extension == extension);
			if (mapping == null)
			{
				MessageBox.Show("対応していないファイルです。 file:" + _file, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// The result is dispatched by its type. Any other result, null included, is ignored.
			object created = mapping.CreateObject(_file);
			if (created is GraphicObject)
				Place((GraphicObject)created);
			else if (created is Table)
				KeepTable((Table)created);
			else if (created is ExtMapSound)
				ApplicationManager.GetInstance().SoundManager.SoundFileName = ((ExtMapSound)created).Filename;
			else if (created is ExtMapRSP)
				OpenProject(((ExtMapRSP)created).Filename);
		}

		/// <summary>
		/// TimeUnit properties that are saved and loaded by reflection under these names. Each must
		/// be a public property whose type Convert.ChangeType can parse back from an invariant
		/// string. The Point properties are handled separately.
		/// </summary>
		static readonly string[] unitFields = { "Start", "End", "ZIndex", "Scale", "FadeIn", "FadeOut", "Moveflg", "EndScale", "SukeSuke", "SukeSukeEnd" };

		/// <summary>
		/// The project: the sound, the draw objects (plug-in type and GraphicObject.Save) and their
		/// TimeUnits.
		/// </summary>
		void SaveProject(string _file)
		{
			ApplicationManager application = ApplicationManager.GetInstance();
			// Set before ToRelativePath, so the sound path is made relative to the new project's
			// folder.
			application.ProjectFileName = _file;
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("Project");
			doc.AppendChild(root);
			// A null sound is saved as an empty attribute, which OpenProject reads back as no
			// sound.
			root.SetAttribute("sound", application.ToRelativePath(application.SoundManager.SoundFileName) ?? "");
			IList<DrawObject> draws = application.DrawObjectManager.Draws;
			foreach (DrawObject draw in draws)
			{
				XmlElement elm = doc.CreateElement("DrawObject");
				// OpenProject finds the plug-in again through this full type name.
				elm.SetAttribute("type", draw.GraphicObject.GetType().FullName);
				draw.GraphicObject.Save(doc, elm);
				root.AppendChild(elm);
			}
			foreach (TimeUnit unit in application.TimeLineManager.TimeUnits)
			{
				XmlElement elm = doc.CreateElement("TimeUnit");
				// The DrawObject is referred to by its index in Draws, and a unit whose object is
				// not in the list is written as -1. OpenProject resolves the index against the
				// objects in the order it re-adds them.
				elm.SetAttribute("object", draws.IndexOf(unit.DrawObject).ToString());
				foreach (string field in unitFields)
					elm.SetAttribute(field, Convert.ToString(typeof(TimeUnit).GetProperty(field).GetValue(unit, null), System.Globalization.CultureInfo.InvariantCulture));
				// Written as "x,y", e.g. "120,-40", which ParsePoint splits on the comma.
				elm.SetAttribute("Position", string.Format("{0},{1}", unit.Position.X, unit.Position.Y));
				elm.SetAttribute("EndPosition", string.Format("{0},{1}", unit.EndPosition.X, unit.EndPosition.Y));
				root.AppendChild(elm);
			}
			doc.Save(_file);
		}

		void OpenProject(string _file)
		{
			ApplicationManager application = ApplicationManager.GetInstance();
			XmlDocument doc = new XmlDocument();
			// The file is parsed before anything is cleared, so XML that can't be loaded leaves
			// the current scene untouched.
			doc.Load(_file);
			application.ProjectFileName = _file;
			// Playback stops, so the timer does not keep moving Now over the scene being rebuilt.
			application.PreviewManager.Stop();
			application.TimeLineManager.TimeUnits.Clear();
			application.DrawObjectManager.Draws.Clear();
			string sound = doc.DocumentElement.GetAttribute("sound");
			// An empty value means no sound; otherwise the path is resolved against the folder of
			// the ProjectFileName set just above.
			application.SoundManager.SoundFileName = sound == "" ? null : application.ToFullPath(sound);
			foreach (XmlElement elm in doc.DocumentElement.GetElementsByTagName("DrawObject"))
			{
				PluginBase plugin = plugins.Find(p => p.GetType().FullName == elm.GetAttribute("type"));
				// A new instance of the plug-in's type is created, so each draw object has its own
				// state apart from the menu's plug-in object.
				GraphicObject graphic = (GraphicObject)Activator.CreateInstance(plugin.GetType());
				graphic.Load(doc, elm);
				application.DrawObjectManager.Draws.Add(new DrawObject(graphic));
			}
			foreach (XmlElement elm in doc.DocumentElement.GetElementsByTagName("TimeUnit"))
			{
				TimeUnit unit = new TimeUnit();
				// The index is valid only because DrawObject elements were re-added in their saved
				// order.
				unit.DrawObject = application.DrawObjectManager.Draws[int.Parse(elm.GetAttribute("object"))];
				foreach (string field in unitFields)
				{
					PropertyInfo property = typeof(TimeUnit).GetProperty(field);
					// Reverses the save with invariant culture. A missing attribute reads as an
					// empty string, and converting that to a numeric or bool type throws.
					property.SetValue(unit, Convert.ChangeType(elm.GetAttribute(field), property.PropertyType, System.Globalization.CultureInfo.InvariantCulture), null);
				}
				unit.Position = ParsePoint(elm.GetAttribute("Position"));
				unit.EndPosition = ParsePoint(elm.GetAttribute("EndPosition"));
				application.TimeLineManager.TimeUnits.Add(unit);
			}
			// The loaded scene starts at time 0.
			application.PreviewManager.Now = 0;
			application.PreviewManager.RefreshDraw();
		}

		static Point ParsePoint(string _text)
		{
			string[] xy = _text.Split(',');
			// Expects exactly two integers separated by a comma.
			return new Point(int.Parse(xy[0]), int.Parse(xy[1]));
		}
	}
}
