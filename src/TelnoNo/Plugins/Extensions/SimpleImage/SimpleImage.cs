/*
 * Loads an image file and supplies it as a graphic object, with a property panel to choose the
 * file. Config is one shared instance whose FilePath remembers the last folder chosen, and
 * XmlSerializer saves and loads it as the plugin config. SimpleImage loads its file lazily and
 * caches a bitmap copy that is reloaded only when the file name changes. The file name is stored
 * relative in project XML. The five extension mappings turn a file path into a new SimpleImage.
 */
using System.Drawing;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using TelnoNo.Managers;
using TelnoNo.Plugins.Bases;

namespace TelnoNo.Plugins.Extensions.SimpleImage {
	public class Config {
		public string FilePath = "";
		private static Config instance = null;
		private Config() {
		}
		public static Config GetIncetance() {
			if (instance == null) {
				instance = new Config();
			}
			return instance;
		}
		/// <summary>
		/// If GetIncetance was never called, nothing is written, yet success is still reported.
		/// </summary>
		public static bool Save(string _path) {
			if (instance == null) {
				return true;
			}
			using (TextWriter writer = new StreamWriter(_path)) {
				System.Xml.Serialization.XmlSerializer xmlser = new System.Xml.Serialization.XmlSerializer(typeof(Config));
				xmlser.Serialize(writer, instance);
			}
			return true;
		}
		/// <summary>
		/// Replaces the shared instance outright. A missing file or bad XML throws to the caller,
		/// since nothing here catches it.
		/// </summary>
		public static bool Load(string _path) {
			using (TextReader reader = new StreamReader(_path)) {
				System.Xml.Serialization.XmlSerializer xmlser = new System.Xml.Serialization.XmlSerializer(typeof(Config));
				instance = (Config)xmlser.Deserialize(reader);
			}
			return true;
		}
	}
	///<summary>画像を表示します。</summary>
	public class SimpleImage : GraphicObject {
		#region 変数宣言
		///<summary>画像データ</summary>
		private Image imageBuffer = null;
		private string filename = "";
		///<summary>バッファに読み込まれた画像ファイル名</summary>
		private string imageFileName = "";
		private PropertyControl propertyControl;
		#endregion
		#region 宣言
		public SimpleImage()
			: base("静止画像", "静止画像を表示する。") {
			propertyControl = new PropertyControl(this);
			Config.GetIncetance();
		}
		#endregion
		#region GraphicObject の実装
		/// <summary>
		/// Reloads only when there is no buffer or the file name has changed since the last load.
		/// The bitmap is copied inside using so the file opened by Image.FromFile is closed
		/// afterwards. On failure the buffer becomes null and imageFileName "", so the next call
		/// tries again.
		/// </summary>
		public override Image GetImage(double _time) {
			if (imageBuffer == null || imageFileName != filename) {
				if (imageBuffer != null) {
					imageBuffer.Dispose();
				}
				try {
					using (Image image = Image.FromFile(filename)) {
						imageBuffer = new Bitmap(image);
						imageFileName = filename;
					}
				} catch {
					imageBuffer = null;
					imageFileName = "";
				}
			}
			return imageBuffer;
		}
		/// <summary>
		/// When loading fails, GetImage returns null and reading Size throws. That exception is
		/// caught and (-1, -1) is returned instead.
		/// </summary>
		public override Size GetImageSize() {
			try {
				return GetImage(0.0).Size;
			} catch {
				return new Size(-1, -1);
			}
		}

		/// <summary>
		/// Returns true only when the user confirms, leaving the file name unchanged on cancel. The
		/// field is set directly, so the property control is refreshed here by hand.
		/// </summary>
		public override bool ShowSettingDialog() {
			using (OpenFileDialog dialog = new OpenFileDialog()) {
				try {
					dialog.FileName = filename;
				} catch {
					dialog.FileName = "";
				}
				try {
					dialog.InitialDirectory = Config.GetIncetance().FilePath;
				} catch {
					dialog.InitialDirectory = "";
				}
				dialog.Filter = "画像ファイル(*.jpg,*.jpeg,*.gif,*.png,*.bmp)|*.jpg;*.jpeg;*.gif;*.png;*.bmp|すべてのファイル(*.*)|*.*";
				if (dialog.ShowDialog() == DialogResult.OK) {
					filename = dialog.FileName;
					Config.GetIncetance().FilePath = Path.GetDirectoryName(filename);
					propertyControl.Refresh();
					return true;
				}
				return false;
			}
		}
		/// <summary>
		/// For example, "C:\img\logo.png" gives "logo". A null or empty name gives null.
		/// </summary>
		public override string GetFavoriteName() {
			if (filename == null || filename == "") {
				return null;
			}
			return Path.GetFileNameWithoutExtension(this.filename);
		}
		/// <summary>
		/// The path is stored relative through ApplicationManager, and Load turns it back into a
		/// full path.
		/// </summary>
		public override bool Save(XmlDocument _doc, XmlElement _elm) {
			XmlElement node = _doc.CreateElement("FileName");
			node.AppendChild(_doc.CreateTextNode(ApplicationManager.GetInstance().ToRelativePath(filename)));
			_elm.AppendChild(node);
			return true;
		}
		/// <summary>
		/// If no FileName element exists, the current file name is kept.
		/// </summary>
		public override bool Load(XmlDocument _doc, XmlElement _elm) {
			foreach (XmlNode node in _elm.ChildNodes) {
				if (node is XmlComment) continue;
				// Only the first FileName element counts, and comments are skipped. Its inner text may
				// be empty.
				if (node.Name == "FileName") {
					filename = ApplicationManager.GetInstance().ToFullPath(node.InnerText);
					break;
				}
			}
			propertyControl.Refresh();
			return true;
		}
		#endregion
		#region Mapping メソッド
		///<summary>拡張子に関連付ける場合に呼び出されるメソッド</summary>
		internal static SimpleImage CreateObject(string _filename) {
			// Sets the field directly instead of through FileName. The image is read only on the
			// first GetImage call.
			SimpleImage image = new SimpleImage();
			image.filename = _filename;
			return image;
		}
		#endregion
		#region プロパティ
		/// <summary>表示する画像のファイル名を取得、設定します。</summary>
		internal string FileName {
			get {
				return filename;
			}
			// Refreshing the property control keeps its text box in step with the new name.
			set {
				this.filename = value;
				propertyControl.Refresh();
			}
		}
		#endregion
		public override bool HasPluginConfig() {
			return true;
		}
		/// <summary>
		/// The plugin config is the single shared Config, not per-object state.
		/// </summary>
		public override bool SavePluginConfig(string _filename) {
			return Config.Save(_filename);
		}
		public override bool LoadPluginConfig(string _filename) {
			return Config.Load(_filename);
		}
		public override System.Windows.Forms.Control GetPropertyControl() {
			return propertyControl;
		}
	}
	///<summary>pngを受け付けます</summary>
	public class png : ExtensionMapping {
		/// <summary>
		/// Each mapping class only forwards the path to SimpleImage.CreateObject.
		/// </summary>
		public png()
			: base("png", "拡張子pngを読み込む。", "png") {
		}
		public override object CreateObject(string _filename) {
			return SimpleImage.CreateObject(_filename);
		}
	}
	///<summary>gifを受け付けます</summary>
	public class gif : ExtensionMapping {
		public gif()
			: base("gif", "拡張子gifを読み込む。", "gif") {
		}
		public override object CreateObject(string _filename) {
			return SimpleImage.CreateObject(_filename);
		}
	}
	///<summary>jpgを受け付けます</summary>
	public class jpg : ExtensionMapping {
		public jpg()
			: base("jpg", "拡張子jpgを読み込む。", "jpg") {
		}
		public override object CreateObject(string _filename) {
			return SimpleImage.CreateObject(_filename);
		}
	}
	///<summary>jpegを受け付けます</summary>
	public class jpeg : ExtensionMapping {
		public jpeg()
			: base("jpeg", "拡張子jpegを読み込む。", "jpeg") {
		}
		public override object CreateObject(string _filename) {
			return SimpleImage.CreateObject(_filename);
		}
	}
	///<summary>bmpを受け付けます</summary>
	public class bmp : ExtensionMapping {
		public bmp()
			: base("bmp", "拡張子bmpを読み込む。", "bmp") {
		}
		public override object CreateObject(string _filename) {
			return SimpleImage.CreateObject(_filename);
		}
	}
}
