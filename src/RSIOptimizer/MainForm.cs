/*
 * Lets the user pick a config file and run the cropping pass on it. The browse button copies the
 * path chosen in the dialog into the text box. The run button passes the box's current text,
 * whether picked or typed, to RSIOptimizer.Practice.
 */
using System;
using System.Windows.Forms;

namespace RSIOptimizer
{
    /// <summary>
    /// メインフォーム
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 参照ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            // 参照ダイアログを開いて、ファイル名を指定
            if (openFileDialog.ShowDialog() != DialogResult.OK)
                return;

            // ファイル名を反映
            this.textBoxFileName.Text = openFileDialog.FileName;
        }

        /// <summary>
        /// 実行ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonRun_Click(object sender, EventArgs e)
        {
            try
            {
                // 最適化処理を行う
                RSIOptimizer.Practice(this.textBoxFileName.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }

            // Runs after the try/catch in every case, so a failure shows the exception dialog and
            // then this message as well.
            MessageBox.Show("＼(^o^)／オワタ");
        }
    }
}
