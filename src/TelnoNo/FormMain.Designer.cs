namespace TelnoNo
{
	partial class FormMain
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.toolStripContainer = new System.Windows.Forms.ToolStripContainer();
			this.pictureBoxMain = new System.Windows.Forms.PictureBox();
			this.panelMain1 = new System.Windows.Forms.Panel();
			this.trackBarProgress = new System.Windows.Forms.TrackBar();
			this.panelMain2 = new System.Windows.Forms.Panel();
			this.textBoxNow = new System.Windows.Forms.TextBox();
			this.buttonPlay = new System.Windows.Forms.Button();
			this.tabControlControl = new System.Windows.Forms.TabControl();
			this.tabPageSinger = new System.Windows.Forms.TabPage();
			this.splitContainerSinger = new System.Windows.Forms.SplitContainer();
			this.listViewSinger = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.panelSingerMenu = new System.Windows.Forms.Panel();
			this.buttonSingerDown = new System.Windows.Forms.Button();
			this.buttonSingerUP = new System.Windows.Forms.Button();
			this.buttonSingerDelete = new System.Windows.Forms.Button();
			this.groupBoxVSQ = new System.Windows.Forms.GroupBox();
			this.buttonSingerReadTrack = new System.Windows.Forms.Button();
			this.buttonBrowseVSQ = new System.Windows.Forms.Button();
			this.textBoxSingerVSQFile = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBoxSingerConf = new System.Windows.Forms.GroupBox();
			this.buttonSingerPosSel = new System.Windows.Forms.Button();
			this.textBoxSingerPosition = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.textBoxSingerScale = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.buttonSingerApply = new System.Windows.Forms.Button();
			this.buttonSingerAdd = new System.Windows.Forms.Button();
			this.comboBoxSingerTrack = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.comboBoxSinger = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.tabPageDraw = new System.Windows.Forms.TabPage();
			this.groupBoxAvi = new System.Windows.Forms.GroupBox();
			this.buttonAviOutput = new System.Windows.Forms.Button();
			this.checkBoxAviResize = new System.Windows.Forms.CheckBox();
			this.checkBoxAviInverse = new System.Windows.Forms.CheckBox();
			this.groupBoxDTime = new System.Windows.Forms.GroupBox();
			this.label9 = new System.Windows.Forms.Label();
			this.textBoxDTime = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.buttonBrowseWAVE = new System.Windows.Forms.Button();
			this.textBoxWave = new System.Windows.Forms.TextBox();
			this.groupBoxPlayTime = new System.Windows.Forms.GroupBox();
			this.buttonPlayTimeAuto = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this.textBoxPlayTime = new System.Windows.Forms.TextBox();
			this.groupBoxDrawSize = new System.Windows.Forms.GroupBox();
			this.buttonDrawRefresh = new System.Windows.Forms.Button();
			this.numericUpDownDrawHeight = new System.Windows.Forms.NumericUpDown();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.numericUpDownDrawWidth = new System.Windows.Forms.NumericUpDown();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.ファイルOToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.終了XToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ヘルプHToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openFileDialogVSQ = new System.Windows.Forms.OpenFileDialog();
			this.openFileDialogWAVE = new System.Windows.Forms.OpenFileDialog();
			this.timer = new System.Windows.Forms.Timer(this.components);
			this.saveFileDialogAvi = new System.Windows.Forms.SaveFileDialog();
			this.toolStripContainer.ContentPanel.SuspendLayout();
			this.toolStripContainer.TopToolStripPanel.SuspendLayout();
			this.toolStripContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxMain)).BeginInit();
			this.panelMain1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarProgress)).BeginInit();
			this.panelMain2.SuspendLayout();
			this.tabControlControl.SuspendLayout();
			this.tabPageSinger.SuspendLayout();
			this.splitContainerSinger.Panel1.SuspendLayout();
			this.splitContainerSinger.Panel2.SuspendLayout();
			this.splitContainerSinger.SuspendLayout();
			this.panelSingerMenu.SuspendLayout();
			this.groupBoxVSQ.SuspendLayout();
			this.groupBoxSingerConf.SuspendLayout();
			this.tabPageDraw.SuspendLayout();
			this.groupBoxAvi.SuspendLayout();
			this.groupBoxDTime.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBoxPlayTime.SuspendLayout();
			this.groupBoxDrawSize.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDrawHeight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDrawWidth)).BeginInit();
			this.menuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStripContainer
			// 
			this.toolStripContainer.ContentPanel.Controls.Add(this.pictureBoxMain);
			this.toolStripContainer.ContentPanel.Controls.Add(this.panelMain1);
			this.toolStripContainer.ContentPanel.Controls.Add(this.tabControlControl);
			this.toolStripContainer.ContentPanel.Size = new System.Drawing.Size(708, 723);
			this.toolStripContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolStripContainer.Location = new System.Drawing.Point(0, 0);
			this.toolStripContainer.Name = "toolStripContainer";
			this.toolStripContainer.Size = new System.Drawing.Size(708, 749);
			this.toolStripContainer.TabIndex = 0;
			this.toolStripContainer.Text = "toolStripContainer1";
			this.toolStripContainer.TopToolStripPanel.Controls.Add(this.menuStrip1);
			// 
			// pictureBoxMain
			// 
			this.pictureBoxMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBoxMain.Location = new System.Drawing.Point(0, 0);
			this.pictureBoxMain.Name = "pictureBoxMain";
			this.pictureBoxMain.Size = new System.Drawing.Size(708, 425);
			this.pictureBoxMain.TabIndex = 5;
			this.pictureBoxMain.TabStop = false;
			this.pictureBoxMain.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxMain_MouseDown);
			this.pictureBoxMain.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxMain_MouseMove);
			this.pictureBoxMain.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxMain_Paint);
			this.pictureBoxMain.Resize += new System.EventHandler(this.pictureBoxMain_Resize);
			// 
			// panelMain1
			// 
			this.panelMain1.AutoSize = true;
			this.panelMain1.Controls.Add(this.trackBarProgress);
			this.panelMain1.Controls.Add(this.panelMain2);
			this.panelMain1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelMain1.Location = new System.Drawing.Point(0, 425);
			this.panelMain1.Name = "panelMain1";
			this.panelMain1.Size = new System.Drawing.Size(708, 45);
			this.panelMain1.TabIndex = 4;
			// 
			// trackBarProgress
			// 
			this.trackBarProgress.Dock = System.Windows.Forms.DockStyle.Top;
			this.trackBarProgress.Location = new System.Drawing.Point(0, 0);
			this.trackBarProgress.Maximum = 100;
			this.trackBarProgress.Name = "trackBarProgress";
			this.trackBarProgress.Size = new System.Drawing.Size(539, 45);
			this.trackBarProgress.TabIndex = 1;
			this.trackBarProgress.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			// 
			// panelMain2
			// 
			this.panelMain2.Controls.Add(this.textBoxNow);
			this.panelMain2.Controls.Add(this.buttonPlay);
			this.panelMain2.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelMain2.Location = new System.Drawing.Point(539, 0);
			this.panelMain2.Name = "panelMain2";
			this.panelMain2.Size = new System.Drawing.Size(169, 45);
			this.panelMain2.TabIndex = 0;
			// 
			// textBoxNow
			// 
			this.textBoxNow.Location = new System.Drawing.Point(3, 15);
			this.textBoxNow.Name = "textBoxNow";
			this.textBoxNow.ReadOnly = true;
			this.textBoxNow.Size = new System.Drawing.Size(80, 19);
			this.textBoxNow.TabIndex = 1;
			// 
			// buttonPlay
			// 
			this.buttonPlay.Location = new System.Drawing.Point(89, 6);
			this.buttonPlay.Name = "buttonPlay";
			this.buttonPlay.Size = new System.Drawing.Size(68, 36);
			this.buttonPlay.TabIndex = 0;
			this.buttonPlay.Text = "再生";
			this.buttonPlay.UseVisualStyleBackColor = true;
			this.buttonPlay.Click += new System.EventHandler(this.buttonPlay_Click);
			// 
			// tabControlControl
			// 
			this.tabControlControl.Controls.Add(this.tabPageSinger);
			this.tabControlControl.Controls.Add(this.tabPageDraw);
			this.tabControlControl.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.tabControlControl.Location = new System.Drawing.Point(0, 470);
			this.tabControlControl.Name = "tabControlControl";
			this.tabControlControl.SelectedIndex = 0;
			this.tabControlControl.Size = new System.Drawing.Size(708, 253);
			this.tabControlControl.TabIndex = 2;
			// 
			// tabPageSinger
			// 
			this.tabPageSinger.BackColor = System.Drawing.Color.Transparent;
			this.tabPageSinger.Controls.Add(this.splitContainerSinger);
			this.tabPageSinger.Location = new System.Drawing.Point(4, 22);
			this.tabPageSinger.Name = "tabPageSinger";
			this.tabPageSinger.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageSinger.Size = new System.Drawing.Size(700, 227);
			this.tabPageSinger.TabIndex = 0;
			this.tabPageSinger.Text = "設定１";
			this.tabPageSinger.UseVisualStyleBackColor = true;
			// 
			// splitContainerSinger
			// 
			this.splitContainerSinger.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerSinger.Location = new System.Drawing.Point(3, 3);
			this.splitContainerSinger.Name = "splitContainerSinger";
			this.splitContainerSinger.Panel1.Controls.Add(this.listViewSinger);
			this.splitContainerSinger.Panel1.Controls.Add(this.panelSingerMenu);
			this.splitContainerSinger.Panel2.AutoScroll = true;
			this.splitContainerSinger.Panel2.Controls.Add(this.groupBoxVSQ);
			this.splitContainerSinger.Panel2.Controls.Add(this.groupBoxSingerConf);
			this.splitContainerSinger.Size = new System.Drawing.Size(694, 221);
			this.splitContainerSinger.SplitterDistance = 202;
			this.splitContainerSinger.TabIndex = 0;
			// 
			// listViewSinger
			// 
			this.listViewSinger.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeader1,
				this.columnHeader3,
				this.columnHeader2});
			this.listViewSinger.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewSinger.Enabled = false;
			this.listViewSinger.FullRowSelect = true;
			this.listViewSinger.GridLines = true;
			this.listViewSinger.HideSelection = false;
			this.listViewSinger.Location = new System.Drawing.Point(0, 0);
			this.listViewSinger.MultiSelect = false;
			this.listViewSinger.Name = "listViewSinger";
			this.listViewSinger.Size = new System.Drawing.Size(202, 190);
			this.listViewSinger.TabIndex = 3;
			this.listViewSinger.UseCompatibleStateImageBehavior = false;
			this.listViewSinger.View = System.Windows.Forms.View.Details;
			this.listViewSinger.SelectedIndexChanged += new System.EventHandler(this.listViewSinger_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "歌手名";
			this.columnHeader1.Width = 73;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "トラック";
			this.columnHeader3.Width = 69;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "位置";
			this.columnHeader2.Width = 69;
			// 
			// panelSingerMenu
			// 
			this.panelSingerMenu.Controls.Add(this.buttonSingerDown);
			this.panelSingerMenu.Controls.Add(this.buttonSingerUP);
			this.panelSingerMenu.Controls.Add(this.buttonSingerDelete);
			this.panelSingerMenu.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelSingerMenu.Location = new System.Drawing.Point(0, 190);
			this.panelSingerMenu.Name = "panelSingerMenu";
			this.panelSingerMenu.Size = new System.Drawing.Size(202, 31);
			this.panelSingerMenu.TabIndex = 2;
			// 
			// buttonSingerDown
			// 
			this.buttonSingerDown.Enabled = false;
			this.buttonSingerDown.Location = new System.Drawing.Point(127, 3);
			this.buttonSingerDown.Name = "buttonSingerDown";
			this.buttonSingerDown.Size = new System.Drawing.Size(35, 23);
			this.buttonSingerDown.TabIndex = 13;
			this.buttonSingerDown.Text = "↓";
			this.buttonSingerDown.UseVisualStyleBackColor = true;
			this.buttonSingerDown.Click += new System.EventHandler(this.buttonSingerDown_Click);
			// 
			// buttonSingerUP
			// 
			this.buttonSingerUP.Enabled = false;
			this.buttonSingerUP.Location = new System.Drawing.Point(86, 3);
			this.buttonSingerUP.Name = "buttonSingerUP";
			this.buttonSingerUP.Size = new System.Drawing.Size(35, 23);
			this.buttonSingerUP.TabIndex = 12;
			this.buttonSingerUP.Text = "↑";
			this.buttonSingerUP.UseVisualStyleBackColor = true;
			this.buttonSingerUP.Click += new System.EventHandler(this.buttonSingerUP_Click);
			// 
			// buttonSingerDelete
			// 
			this.buttonSingerDelete.Enabled = false;
			this.buttonSingerDelete.Location = new System.Drawing.Point(5, 3);
			this.buttonSingerDelete.Name = "buttonSingerDelete";
			this.buttonSingerDelete.Size = new System.Drawing.Size(75, 23);
			this.buttonSingerDelete.TabIndex = 11;
			this.buttonSingerDelete.Text = "削除";
			this.buttonSingerDelete.UseVisualStyleBackColor = true;
			this.buttonSingerDelete.Click += new System.EventHandler(this.buttonSingerDelete_Click);
			// 
			// groupBoxVSQ
			// 
			this.groupBoxVSQ.Controls.Add(this.buttonSingerReadTrack);
			this.groupBoxVSQ.Controls.Add(this.buttonBrowseVSQ);
			this.groupBoxVSQ.Controls.Add(this.textBoxSingerVSQFile);
			this.groupBoxVSQ.Controls.Add(this.label1);
			this.groupBoxVSQ.Location = new System.Drawing.Point(11, 3);
			this.groupBoxVSQ.Name = "groupBoxVSQ";
			this.groupBoxVSQ.Size = new System.Drawing.Size(461, 72);
			this.groupBoxVSQ.TabIndex = 11;
			this.groupBoxVSQ.TabStop = false;
			this.groupBoxVSQ.Text = "解析対象ファイル";
			// 
			// buttonSingerReadTrack
			// 
			this.buttonSingerReadTrack.Location = new System.Drawing.Point(318, 40);
			this.buttonSingerReadTrack.Name = "buttonSingerReadTrack";
			this.buttonSingerReadTrack.Size = new System.Drawing.Size(137, 21);
			this.buttonSingerReadTrack.TabIndex = 14;
			this.buttonSingerReadTrack.Text = "解析";
			this.buttonSingerReadTrack.UseVisualStyleBackColor = true;
			this.buttonSingerReadTrack.Click += new System.EventHandler(this.buttonSingerReadTrack_Click);
			// 
			// buttonBrowseVSQ
			// 
			this.buttonBrowseVSQ.Location = new System.Drawing.Point(237, 40);
			this.buttonBrowseVSQ.Name = "buttonBrowseVSQ";
			this.buttonBrowseVSQ.Size = new System.Drawing.Size(75, 20);
			this.buttonBrowseVSQ.TabIndex = 13;
			this.buttonBrowseVSQ.Text = "参照";
			this.buttonBrowseVSQ.UseVisualStyleBackColor = true;
			this.buttonBrowseVSQ.Click += new System.EventHandler(this.buttonBrowseVSQ_Click);
			// 
			// textBoxSingerVSQFile
			// 
			this.textBoxSingerVSQFile.Location = new System.Drawing.Point(72, 15);
			this.textBoxSingerVSQFile.Name = "textBoxSingerVSQFile";
			this.textBoxSingerVSQFile.Size = new System.Drawing.Size(383, 19);
			this.textBoxSingerVSQFile.TabIndex = 12;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(62, 12);
			this.label1.TabIndex = 11;
			this.label1.Text = "VSQファイル";
			// 
			// groupBoxSingerConf
			// 
			this.groupBoxSingerConf.Controls.Add(this.buttonSingerPosSel);
			this.groupBoxSingerConf.Controls.Add(this.textBoxSingerPosition);
			this.groupBoxSingerConf.Controls.Add(this.label8);
			this.groupBoxSingerConf.Controls.Add(this.textBoxSingerScale);
			this.groupBoxSingerConf.Controls.Add(this.label7);
			this.groupBoxSingerConf.Controls.Add(this.buttonSingerApply);
			this.groupBoxSingerConf.Controls.Add(this.buttonSingerAdd);
			this.groupBoxSingerConf.Controls.Add(this.comboBoxSingerTrack);
			this.groupBoxSingerConf.Controls.Add(this.label3);
			this.groupBoxSingerConf.Controls.Add(this.comboBoxSinger);
			this.groupBoxSingerConf.Controls.Add(this.label2);
			this.groupBoxSingerConf.Enabled = false;
			this.groupBoxSingerConf.Location = new System.Drawing.Point(11, 81);
			this.groupBoxSingerConf.Name = "groupBoxSingerConf";
			this.groupBoxSingerConf.Size = new System.Drawing.Size(461, 135);
			this.groupBoxSingerConf.TabIndex = 1;
			this.groupBoxSingerConf.TabStop = false;
			this.groupBoxSingerConf.Text = "歌手";
			// 
			// buttonSingerPosSel
			// 
			this.buttonSingerPosSel.Location = new System.Drawing.Point(273, 65);
			this.buttonSingerPosSel.Name = "buttonSingerPosSel";
			this.buttonSingerPosSel.Size = new System.Drawing.Size(170, 20);
			this.buttonSingerPosSel.TabIndex = 15;
			this.buttonSingerPosSel.Text = "指定";
			this.buttonSingerPosSel.UseVisualStyleBackColor = true;
			this.buttonSingerPosSel.Click += new System.EventHandler(this.buttonSingerPosSel_Click);
			// 
			// textBoxSingerPosition
			// 
			this.textBoxSingerPosition.Location = new System.Drawing.Point(273, 40);
			this.textBoxSingerPosition.Name = "textBoxSingerPosition";
			this.textBoxSingerPosition.Size = new System.Drawing.Size(170, 19);
			this.textBoxSingerPosition.TabIndex = 14;
			this.textBoxSingerPosition.Text = "0, 0";
			this.textBoxSingerPosition.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxSingerPosition_Validating);
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(243, 44);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(29, 12);
			this.label8.TabIndex = 13;
			this.label8.Text = "位置";
			// 
			// textBoxSingerScale
			// 
			this.textBoxSingerScale.Location = new System.Drawing.Point(273, 15);
			this.textBoxSingerScale.Name = "textBoxSingerScale";
			this.textBoxSingerScale.Size = new System.Drawing.Size(64, 19);
			this.textBoxSingerScale.TabIndex = 12;
			this.textBoxSingerScale.Text = "1";
			this.textBoxSingerScale.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxSingerScale_Validating);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(243, 18);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(29, 12);
			this.label7.TabIndex = 11;
			this.label7.Text = "倍率";
			// 
			// buttonSingerApply
			// 
			this.buttonSingerApply.Enabled = false;
			this.buttonSingerApply.Location = new System.Drawing.Point(298, 106);
			this.buttonSingerApply.Name = "buttonSingerApply";
			this.buttonSingerApply.Size = new System.Drawing.Size(75, 23);
			this.buttonSingerApply.TabIndex = 9;
			this.buttonSingerApply.Text = "適用";
			this.buttonSingerApply.UseVisualStyleBackColor = true;
			this.buttonSingerApply.Click += new System.EventHandler(this.buttonSingerApply_Click);
			// 
			// buttonSingerAdd
			// 
			this.buttonSingerAdd.Location = new System.Drawing.Point(379, 106);
			this.buttonSingerAdd.Name = "buttonSingerAdd";
			this.buttonSingerAdd.Size = new System.Drawing.Size(75, 23);
			this.buttonSingerAdd.TabIndex = 8;
			this.buttonSingerAdd.Text = "追加";
			this.buttonSingerAdd.UseVisualStyleBackColor = true;
			this.buttonSingerAdd.Click += new System.EventHandler(this.buttonSingerAdd_Click);
			// 
			// comboBoxSingerTrack
			// 
			this.comboBoxSingerTrack.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSingerTrack.FormattingEnabled = true;
			this.comboBoxSingerTrack.Location = new System.Drawing.Point(100, 41);
			this.comboBoxSingerTrack.Name = "comboBoxSingerTrack";
			this.comboBoxSingerTrack.Size = new System.Drawing.Size(137, 20);
			this.comboBoxSingerTrack.TabIndex = 6;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(34, 44);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(60, 12);
			this.label3.TabIndex = 5;
			this.label3.Text = "発声トラック";
			// 
			// comboBoxSinger
			// 
			this.comboBoxSinger.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSinger.FormattingEnabled = true;
			this.comboBoxSinger.Location = new System.Drawing.Point(100, 15);
			this.comboBoxSinger.Name = "comboBoxSinger";
			this.comboBoxSinger.Size = new System.Drawing.Size(137, 20);
			this.comboBoxSinger.TabIndex = 4;
			this.comboBoxSinger.SelectedIndexChanged += new System.EventHandler(this.comboBoxSinger_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(8, 18);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(86, 12);
			this.label2.TabIndex = 3;
			this.label2.Text = "歌手/オブジェクト";
			// 
			// tabPageDraw
			// 
			this.tabPageDraw.AutoScroll = true;
			this.tabPageDraw.Controls.Add(this.groupBoxAvi);
			this.tabPageDraw.Controls.Add(this.groupBoxDTime);
			this.tabPageDraw.Controls.Add(this.groupBox1);
			this.tabPageDraw.Controls.Add(this.groupBoxPlayTime);
			this.tabPageDraw.Controls.Add(this.groupBoxDrawSize);
			this.tabPageDraw.Location = new System.Drawing.Point(4, 22);
			this.tabPageDraw.Name = "tabPageDraw";
			this.tabPageDraw.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageDraw.Size = new System.Drawing.Size(700, 227);
			this.tabPageDraw.TabIndex = 1;
			this.tabPageDraw.Text = "設定２";
			this.tabPageDraw.UseVisualStyleBackColor = true;
			// 
			// groupBoxAvi
			// 
			this.groupBoxAvi.Controls.Add(this.buttonAviOutput);
			this.groupBoxAvi.Controls.Add(this.checkBoxAviResize);
			this.groupBoxAvi.Controls.Add(this.checkBoxAviInverse);
			this.groupBoxAvi.Location = new System.Drawing.Point(418, 6);
			this.groupBoxAvi.Name = "groupBoxAvi";
			this.groupBoxAvi.Size = new System.Drawing.Size(215, 191);
			this.groupBoxAvi.TabIndex = 5;
			this.groupBoxAvi.TabStop = false;
			this.groupBoxAvi.Text = "AVI出力設定";
			// 
			// buttonAviOutput
			// 
			this.buttonAviOutput.Location = new System.Drawing.Point(125, 160);
			this.buttonAviOutput.Name = "buttonAviOutput";
			this.buttonAviOutput.Size = new System.Drawing.Size(75, 23);
			this.buttonAviOutput.TabIndex = 2;
			this.buttonAviOutput.Text = "出力";
			this.buttonAviOutput.UseVisualStyleBackColor = true;
			this.buttonAviOutput.Click += new System.EventHandler(this.buttonAviOutput_Click);
			// 
			// checkBoxAviResize
			// 
			this.checkBoxAviResize.AutoSize = true;
			this.checkBoxAviResize.Location = new System.Drawing.Point(6, 40);
			this.checkBoxAviResize.Name = "checkBoxAviResize";
			this.checkBoxAviResize.Size = new System.Drawing.Size(177, 16);
			this.checkBoxAviResize.TabIndex = 1;
			this.checkBoxAviResize.Text = "出力サイズをニコニコサイズにする";
			this.checkBoxAviResize.UseVisualStyleBackColor = true;
			// 
			// checkBoxAviInverse
			// 
			this.checkBoxAviInverse.AutoSize = true;
			this.checkBoxAviInverse.Location = new System.Drawing.Point(6, 18);
			this.checkBoxAviInverse.Name = "checkBoxAviInverse";
			this.checkBoxAviInverse.Size = new System.Drawing.Size(108, 16);
			this.checkBoxAviInverse.TabIndex = 0;
			this.checkBoxAviInverse.Text = "上下を反転させる";
			this.checkBoxAviInverse.UseVisualStyleBackColor = true;
			// 
			// groupBoxDTime
			// 
			this.groupBoxDTime.Controls.Add(this.label9);
			this.groupBoxDTime.Controls.Add(this.textBoxDTime);
			this.groupBoxDTime.Location = new System.Drawing.Point(6, 93);
			this.groupBoxDTime.Name = "groupBoxDTime";
			this.groupBoxDTime.Size = new System.Drawing.Size(184, 104);
			this.groupBoxDTime.TabIndex = 4;
			this.groupBoxDTime.TabStop = false;
			this.groupBoxDTime.Text = "発声開始時間";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(141, 25);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(17, 12);
			this.label9.TabIndex = 2;
			this.label9.Text = "秒";
			// 
			// textBoxDTime
			// 
			this.textBoxDTime.Location = new System.Drawing.Point(6, 18);
			this.textBoxDTime.Name = "textBoxDTime";
			this.textBoxDTime.Size = new System.Drawing.Size(129, 19);
			this.textBoxDTime.TabIndex = 1;
			this.textBoxDTime.Text = "0.0";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.buttonBrowseWAVE);
			this.groupBox1.Controls.Add(this.textBoxWave);
			this.groupBox1.Location = new System.Drawing.Point(196, 6);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(215, 81);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "音声 (AVIファイルには出力されません)";
			// 
			// buttonBrowseWAVE
			// 
			this.buttonBrowseWAVE.Location = new System.Drawing.Point(134, 43);
			this.buttonBrowseWAVE.Name = "buttonBrowseWAVE";
			this.buttonBrowseWAVE.Size = new System.Drawing.Size(75, 23);
			this.buttonBrowseWAVE.TabIndex = 1;
			this.buttonBrowseWAVE.Text = "参照";
			this.buttonBrowseWAVE.UseVisualStyleBackColor = true;
			this.buttonBrowseWAVE.Click += new System.EventHandler(this.buttonBrowseWAVE_Click);
			// 
			// textBoxWave
			// 
			this.textBoxWave.Location = new System.Drawing.Point(6, 18);
			this.textBoxWave.Name = "textBoxWave";
			this.textBoxWave.Size = new System.Drawing.Size(203, 19);
			this.textBoxWave.TabIndex = 0;
			// 
			// groupBoxPlayTime
			// 
			this.groupBoxPlayTime.Controls.Add(this.buttonPlayTimeAuto);
			this.groupBoxPlayTime.Controls.Add(this.label6);
			this.groupBoxPlayTime.Controls.Add(this.textBoxPlayTime);
			this.groupBoxPlayTime.Location = new System.Drawing.Point(6, 6);
			this.groupBoxPlayTime.Name = "groupBoxPlayTime";
			this.groupBoxPlayTime.Size = new System.Drawing.Size(184, 81);
			this.groupBoxPlayTime.TabIndex = 1;
			this.groupBoxPlayTime.TabStop = false;
			this.groupBoxPlayTime.Text = "再生終了時間";
			// 
			// buttonPlayTimeAuto
			// 
			this.buttonPlayTimeAuto.Location = new System.Drawing.Point(6, 43);
			this.buttonPlayTimeAuto.Name = "buttonPlayTimeAuto";
			this.buttonPlayTimeAuto.Size = new System.Drawing.Size(129, 23);
			this.buttonPlayTimeAuto.TabIndex = 3;
			this.buttonPlayTimeAuto.Text = "自動設定";
			this.buttonPlayTimeAuto.UseVisualStyleBackColor = true;
			this.buttonPlayTimeAuto.Click += new System.EventHandler(this.buttonPlayTimeAuto_Click);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(141, 25);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(17, 12);
			this.label6.TabIndex = 1;
			this.label6.Text = "秒";
			// 
			// textBoxPlayTime
			// 
			this.textBoxPlayTime.Location = new System.Drawing.Point(6, 18);
			this.textBoxPlayTime.Name = "textBoxPlayTime";
			this.textBoxPlayTime.Size = new System.Drawing.Size(129, 19);
			this.textBoxPlayTime.TabIndex = 0;
			this.textBoxPlayTime.Text = "1.0";
			// 
			// groupBoxDrawSize
			// 
			this.groupBoxDrawSize.Controls.Add(this.buttonDrawRefresh);
			this.groupBoxDrawSize.Controls.Add(this.numericUpDownDrawHeight);
			this.groupBoxDrawSize.Controls.Add(this.label5);
			this.groupBoxDrawSize.Controls.Add(this.label4);
			this.groupBoxDrawSize.Controls.Add(this.numericUpDownDrawWidth);
			this.groupBoxDrawSize.Location = new System.Drawing.Point(196, 93);
			this.groupBoxDrawSize.Name = "groupBoxDrawSize";
			this.groupBoxDrawSize.Size = new System.Drawing.Size(215, 104);
			this.groupBoxDrawSize.TabIndex = 0;
			this.groupBoxDrawSize.TabStop = false;
			this.groupBoxDrawSize.Text = "サイズ";
			// 
			// buttonDrawRefresh
			// 
			this.buttonDrawRefresh.Location = new System.Drawing.Point(134, 73);
			this.buttonDrawRefresh.Name = "buttonDrawRefresh";
			this.buttonDrawRefresh.Size = new System.Drawing.Size(75, 23);
			this.buttonDrawRefresh.TabIndex = 4;
			this.buttonDrawRefresh.Text = "更新";
			this.buttonDrawRefresh.UseVisualStyleBackColor = true;
			this.buttonDrawRefresh.Click += new System.EventHandler(this.buttonDrawRefresh_Click);
			// 
			// numericUpDownDrawHeight
			// 
			this.numericUpDownDrawHeight.Location = new System.Drawing.Point(38, 48);
			this.numericUpDownDrawHeight.Maximum = new decimal(new int[] {
				2048,
				0,
				0,
				0});
			this.numericUpDownDrawHeight.Minimum = new decimal(new int[] {
				1,
				0,
				0,
				0});
			this.numericUpDownDrawHeight.Name = "numericUpDownDrawHeight";
			this.numericUpDownDrawHeight.Size = new System.Drawing.Size(171, 19);
			this.numericUpDownDrawHeight.TabIndex = 3;
			this.numericUpDownDrawHeight.Value = new decimal(new int[] {
				384,
				0,
				0,
				0});
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(6, 48);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(25, 12);
			this.label5.TabIndex = 2;
			this.label5.Text = "高さ";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(6, 18);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(17, 12);
			this.label4.TabIndex = 1;
			this.label4.Text = "幅";
			// 
			// numericUpDownDrawWidth
			// 
			this.numericUpDownDrawWidth.Location = new System.Drawing.Point(38, 18);
			this.numericUpDownDrawWidth.Maximum = new decimal(new int[] {
				2048,
				0,
				0,
				0});
			this.numericUpDownDrawWidth.Minimum = new decimal(new int[] {
				1,
				0,
				0,
				0});
			this.numericUpDownDrawWidth.Name = "numericUpDownDrawWidth";
			this.numericUpDownDrawWidth.Size = new System.Drawing.Size(171, 19);
			this.numericUpDownDrawWidth.TabIndex = 0;
			this.numericUpDownDrawWidth.Value = new decimal(new int[] {
				512,
				0,
				0,
				0});
			// 
			// menuStrip1
			// 
			this.menuStrip1.Dock = System.Windows.Forms.DockStyle.None;
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.ファイルOToolStripMenuItem,
				this.ヘルプHToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(708, 26);
			this.menuStrip1.TabIndex = 0;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// ファイルOToolStripMenuItem
			// 
			this.ファイルOToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.終了XToolStripMenuItem});
			this.ファイルOToolStripMenuItem.Name = "ファイルOToolStripMenuItem";
			this.ファイルOToolStripMenuItem.Size = new System.Drawing.Size(87, 22);
			this.ファイルOToolStripMenuItem.Text = "ファイル(&O)";
			// 
			// 終了XToolStripMenuItem
			// 
			this.終了XToolStripMenuItem.Name = "終了XToolStripMenuItem";
			this.終了XToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.終了XToolStripMenuItem.Text = "終了(&X)";
			this.終了XToolStripMenuItem.Click += new System.EventHandler(this.終了XToolStripMenuItem_Click);
			// 
			// ヘルプHToolStripMenuItem
			// 
			this.ヘルプHToolStripMenuItem.Name = "ヘルプHToolStripMenuItem";
			this.ヘルプHToolStripMenuItem.Size = new System.Drawing.Size(75, 22);
			this.ヘルプHToolStripMenuItem.Text = "ヘルプ(&H)";
			// 
			// openFileDialogVSQ
			// 
			this.openFileDialogVSQ.Filter = "VSQファイル (*.vsq)|*.vsq|すべてのファイル (*.*)|*.*";
			// 
			// openFileDialogWAVE
			// 
			this.openFileDialogWAVE.Filter = "WAVEファイル (*.wav)|*.wav|すべてのファイル (*.*)|*.*";
			// 
			// timer
			// 
			this.timer.Tick += new System.EventHandler(this.timer_Tick);
			// 
			// saveFileDialogAvi
			// 
			this.saveFileDialogAvi.Filter = "AVI ファイル(*.avi)|*.avi|すべてのファイル(*.*)|*.*";
			// 
			// FormMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(708, 749);
			this.Controls.Add(this.toolStripContainer);
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "FormMain";
			this.Text = "TelnoNo editor";
			this.toolStripContainer.ContentPanel.ResumeLayout(false);
			this.toolStripContainer.ContentPanel.PerformLayout();
			this.toolStripContainer.TopToolStripPanel.ResumeLayout(false);
			this.toolStripContainer.TopToolStripPanel.PerformLayout();
			this.toolStripContainer.ResumeLayout(false);
			this.toolStripContainer.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxMain)).EndInit();
			this.panelMain1.ResumeLayout(false);
			this.panelMain1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarProgress)).EndInit();
			this.panelMain2.ResumeLayout(false);
			this.panelMain2.PerformLayout();
			this.tabControlControl.ResumeLayout(false);
			this.tabPageSinger.ResumeLayout(false);
			this.splitContainerSinger.Panel1.ResumeLayout(false);
			this.splitContainerSinger.Panel2.ResumeLayout(false);
			this.splitContainerSinger.ResumeLayout(false);
			this.panelSingerMenu.ResumeLayout(false);
			this.groupBoxVSQ.ResumeLayout(false);
			this.groupBoxVSQ.PerformLayout();
			this.groupBoxSingerConf.ResumeLayout(false);
			this.groupBoxSingerConf.PerformLayout();
			this.tabPageDraw.ResumeLayout(false);
			this.groupBoxAvi.ResumeLayout(false);
			this.groupBoxAvi.PerformLayout();
			this.groupBoxDTime.ResumeLayout(false);
			this.groupBoxDTime.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBoxPlayTime.ResumeLayout(false);
			this.groupBoxPlayTime.PerformLayout();
			this.groupBoxDrawSize.ResumeLayout(false);
			this.groupBoxDrawSize.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDrawHeight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDrawWidth)).EndInit();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.ToolStripContainer toolStripContainer;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem ファイルOToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ヘルプHToolStripMenuItem;
		private System.Windows.Forms.OpenFileDialog openFileDialogVSQ;
		private System.Windows.Forms.OpenFileDialog openFileDialogWAVE;
		private System.Windows.Forms.PictureBox pictureBoxMain;
		private System.Windows.Forms.Panel panelMain1;
		private System.Windows.Forms.TrackBar trackBarProgress;
		private System.Windows.Forms.Panel panelMain2;
		private System.Windows.Forms.Button buttonPlay;
		private System.Windows.Forms.TabControl tabControlControl;
		private System.Windows.Forms.TabPage tabPageSinger;
		private System.Windows.Forms.SplitContainer splitContainerSinger;
		private System.Windows.Forms.GroupBox groupBoxSingerConf;
		private System.Windows.Forms.ComboBox comboBoxSingerTrack;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox comboBoxSinger;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TabPage tabPageDraw;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button buttonBrowseWAVE;
		private System.Windows.Forms.TextBox textBoxWave;
		private System.Windows.Forms.GroupBox groupBoxPlayTime;
		private System.Windows.Forms.Button buttonPlayTimeAuto;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox textBoxPlayTime;
		private System.Windows.Forms.GroupBox groupBoxDrawSize;
		private System.Windows.Forms.Button buttonDrawRefresh;
		private System.Windows.Forms.NumericUpDown numericUpDownDrawHeight;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.NumericUpDown numericUpDownDrawWidth;
		private System.Windows.Forms.GroupBox groupBoxVSQ;
		private System.Windows.Forms.Button buttonBrowseVSQ;
		private System.Windows.Forms.TextBox textBoxSingerVSQFile;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button buttonSingerReadTrack;
		private System.Windows.Forms.Button buttonSingerApply;
		private System.Windows.Forms.Button buttonSingerAdd;
		private System.Windows.Forms.ToolStripMenuItem 終了XToolStripMenuItem;
		private System.Windows.Forms.TextBox textBoxSingerScale;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox textBoxSingerPosition;
		private System.Windows.Forms.Button buttonSingerPosSel;
		private System.Windows.Forms.TextBox textBoxNow;
		private System.Windows.Forms.Timer timer;
		private System.Windows.Forms.GroupBox groupBoxDTime;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox textBoxDTime;
		private System.Windows.Forms.GroupBox groupBoxAvi;
		private System.Windows.Forms.CheckBox checkBoxAviResize;
		private System.Windows.Forms.CheckBox checkBoxAviInverse;
		private System.Windows.Forms.Button buttonAviOutput;
		private System.Windows.Forms.SaveFileDialog saveFileDialogAvi;
		private System.Windows.Forms.ListView listViewSinger;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.Panel panelSingerMenu;
		private System.Windows.Forms.Button buttonSingerDown;
		private System.Windows.Forms.Button buttonSingerUP;
		private System.Windows.Forms.Button buttonSingerDelete;
	}
}
