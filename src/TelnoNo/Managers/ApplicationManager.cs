/*
 * Holds one shared set of managers that every part of the program reaches through GetInstance; the
 * instance is made on the first call and never replaced. The managers are created with it, while
 * the object list control is made on first use. It also converts paths to and from the project
 * folder, so a saved project can refer to files beside it.
 */
using System;
using System.IO;
using System.Windows.Forms;
using TelnoNo.Forms;

namespace TelnoNo.Managers
{
	/// <summary>
	/// プログラム全体で共有するマネージャ群。
	/// </summary>
	public class ApplicationManager
	{
		static ApplicationManager instance;

		TimeTableManager timeTableManager = new TimeTableManager();
		DrawObjectManager drawObjectManager = new DrawObjectManager();
		TimeLineManager timeLineManager = new TimeLineManager();
		CanvasManager canvasManager = new CanvasManager();
		PreviewManager previewManager = new PreviewManager();
		SoundManager soundManager = new SoundManager();
		Configuration configuration = new Configuration();
		Control objectsControl;

		private ApplicationManager()
		{
		}

		public static ApplicationManager GetInstance()
		{
			if (instance == null)
			{
				instance = new ApplicationManager();
			}
			return instance;
		}

		public TimeTableManager TimeTableManager
		{
			get { return timeTableManager; }
		}

		public DrawObjectManager DrawObjectManager
		{
			get { return drawObjectManager; }
		}

		public TimeLineManager TimeLineManager
		{
			get { return timeLineManager; }
		}

		public CanvasManager CanvasManager
		{
			get { return canvasManager; }
		}

		public PreviewManager PreviewManager
		{
			get { return previewManager; }
		}

		public SoundManager SoundManager
		{
			get { return soundManager; }
		}

		public Configuration Configuration
		{
			get { return configuration; }
		}

		/// <summary>
		/// 描画オブジェクトの一覧と、選んだオブジェクトのプロパティ画面。最初に使われたときに作る。
		/// </summary>
		public Control ObjectsControl
		{
			get
			{
				if (objectsControl == null)
				{
					// The control binds to this instance's DrawObject list in its constructor.
					objectsControl = new ObjectsControl();
				}
				return objectsControl;
			}
		}

		/// <summary>
		/// 開いている（保存する）プロジェクトファイル。相対パスの基準になる。
		/// </summary>
		public string ProjectFileName { get; set; }

		/// <summary>
		/// プロジェクトのフォルダからの相対パスにする。プロジェクトが無ければそのまま。
		/// </summary>
		public string ToRelativePath(string _path)
		{
			if (string.IsNullOrEmpty(ProjectFileName) || string.IsNullOrEmpty(_path))
			{
				return _path;
			}
			// The project file itself is the base URI, so MakeRelativeUri measures from its
			// folder. With project C:\a\p.rsp and path C:\a\snd\s.wav the result is snd\s.wav.
			Uri baseUri = new Uri(Path.GetFullPath(ProjectFileName));
			Uri uri = new Uri(Path.GetFullPath(_path));
			// Unescaping turns %20 back into spaces, and the URI slashes become the platform
			// separator.
			return Uri.UnescapeDataString(baseUri.MakeRelativeUri(uri).ToString()).Replace('/', Path.DirectorySeparatorChar);
		}

		/// <summary>
		/// プロジェクトのフォルダからの相対パスを絶対パスにする。
		/// </summary>
		public string ToFullPath(string _path)
		{
			if (string.IsNullOrEmpty(ProjectFileName) || string.IsNullOrEmpty(_path))
			{
				return _path;
			}
			// An absolute _path is returned as it is, because Path.Combine drops the folder when
			// its second argument is rooted.
			return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(ProjectFileName)), _path));
		}
	}
}
