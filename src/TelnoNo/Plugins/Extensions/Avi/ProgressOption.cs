/*
 * Mutable holder for a percentage, cancel and exit flags, and a BackgroundWorker.
 */
using System.ComponentModel;

namespace TelnoNo.Plugins.Extensions.Avi {
	internal class ProgressOption {
		public double Percentage = 0;
		public bool CancelFlag = false;
		public bool ExitFlag = false;
		public BackgroundWorker Worker = null;
	}
}
