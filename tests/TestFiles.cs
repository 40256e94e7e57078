using System;
using System.IO;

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
	}

	/// <summary>
	/// Test classes that touch the shared ApplicationManager run one after another.
	/// </summary>
	[Xunit.CollectionDefinition("ApplicationManager")]
	public class ApplicationManagerCollection {}
}
