using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TelnoNo.RsiEditor;

// The forms of the tests (dialogs driven by timers, message boxes closed by them) share one
// message loop: the tests run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace TelnoNo.Tests
{
	/// <summary>
	/// Scratch folders for the files a test makes.
	/// </summary>
	static class TestFiles
	{
		public static string NewFolder()
		{
			string dir = Path.Combine(Path.GetTempPath(), "telnono-tests", Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		/// <summary>
		/// RsiManager.Save ends with a modal "保存しました" box; a timer inside its loop closes it (the
		/// only form of this thread) as a user would.
		/// </summary>
		public static bool SaveRsi(RsiManager _rsi, string _file)
		{
			using (Timer closer = new Timer { Interval = 200 })
			{
				closer.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired).ToArray()) f.Close(); };
				closer.Start();
				return _rsi.Save(_file);
			}
		}
	}

	/// <summary>
	/// Test classes that touch the shared ApplicationManager run one after another.
	/// </summary>
	[Xunit.CollectionDefinition("ApplicationManager")]
	public class ApplicationManagerCollection {}
}
