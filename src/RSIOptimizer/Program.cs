/*
 * Entry point: enables visual styles, turns off GDI+-compatible text rendering, then runs MainForm
 * on an STA thread until it closes.
 */
using System;
using System.Windows.Forms;

/// <summary>
/// ネームスペース
/// </summary>
namespace RSIOptimizer
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
