/*
 * Starts the editor as a single instance, with logging opened around the main form's run.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace TelnoNo.RsiEditor
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // The current process is itself counted, so more than one match means another copy
            // runs.
            Process[] dproc = Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName);
            if (dproc.Length > 1)
            {
                MessageBox.Show("既に起動しています。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }


            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Logger logger = Logger.GetInstance();
            logger.Open();
            logger.Write(LogLevel.Info, "Main", "Start TelnoNo.RsiEditor");
            Application.Run(new frmRsiEditor());
            logger.Write(LogLevel.Info, "Main", "End TelnoNo.RsiEditor");
            // Runs only after the form closes, since Application.Run blocks until then.
            logger.Close();

        }
    }

}
