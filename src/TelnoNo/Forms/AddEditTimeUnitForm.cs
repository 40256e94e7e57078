/*
 * Builds a fixed-size dialog that collects the settings of one timeline unit. These are a draw
 * object, a Z index and two groups for start and end, each with a radio-button mode, a time, a
 * fade flag, scale, position and transparency. The constructor lists every DrawObject from
 * ApplicationManager's DrawObjectManager, and selecting one enables OK, whose DialogResult closes
 * the dialog. Each numeric text box has a Validating handler that parses the text, rewrites it in
 * normalized form and keeps the parsed value in the box's Tag. On failure it shows an error and
 * restores the Tag value or a default. The public properties read and write the controls directly
 * and parse the text on every get.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using TelnoNo.Managers;
using TelnoNo.Draws;
using System.Drawing;

namespace TelnoNo.Forms
{
	/// <summary>
	/// タイムラインユニットのダイアログ
	/// </summary>
    public class AddEditTimeUnitForm : Form
    {
        private System.ComponentModel.IContainer components;

        private GroupBox groupBoxStart;
        private GroupBox groupBoxEnd;
        private RadioButton radioButtonStartSet;
        private RadioButton radioButtonStartFirst;
        /// <summary>
        /// Holds the start time text. Its Tag keeps the last double accepted by
        /// textBoxStart_Validating, and that value is the fallback after a bad entry.
        /// </summary>
        private TextBox textBoxStart;
        /// <summary>
        /// Plays the same role for the end time, validated by textBoxEnd_Validating.
        /// </summary>
        private TextBox textBoxEnd;
        private RadioButton radioButtonEndSet;
        private RadioButton radioButtonEndLast;
        private GroupBox groupBoxPosSize;
        private Button buttonOK;
        private Button buttonCancel;
        private Label label5;
        private Label label4;
        /// <summary>
        /// Holds the start scale text, which backs ScaleValue. Its Tag keeps the last accepted
        /// positive double.
        /// </summary>
        private TextBox textBoxScale;
        private Label label3;
        private Label label2;
        /// <summary>
        /// Holds the start position coordinates, which back Position. Their Tags keep the last
        /// accepted Int32 values, read back by the unboxing casts in their Validating handlers.
        /// </summary>
        private TextBox textBoxPosY;
        private TextBox textBoxPosX;
        private GroupBox groupBoxDrawObjects;
        private ComboBox comboBoxDrawObjects;
        private Label label7;
        private Label label6;
        private NumericUpDown numericUpDownZ;
        private CheckBox checkBoxFadeOut;
        private CheckBox checkBoxFadeIn;
        private RadioButton radioButtonStartNow;
        private RadioButton radioButtonEndNow;
        /// <summary>
        /// Sits at the top edge of groupBox1, where a caption would be, so it heads the end scale
        /// and position boxes. It backs Moveflg.
        /// </summary>
        private CheckBox checkBoxMoveflg;
        /// <summary>
        /// Holds the end scale and end position boxes together with checkBoxMoveflg.
        /// </summary>
        private GroupBox groupBox1;
        /// <summary>
        /// Holds the end position boxes, which back EndPosition. Their Tags keep the last accepted
        /// Int32 values.
        /// </summary>
        private TextBox textBoxEndPosY;
        private Label label14;
        private Label label16;
        /// <summary>
        /// Holds the end scale text, which backs EndScaleValue. Its Tag keeps the last accepted
        /// positive double.
        /// </summary>
        private TextBox textBoxEndScale;
        private Label label17;
        private Label label18;
        private TextBox textBoxEndPosX;
        private Label label15;
        private Label label13;
        /// <summary>
        /// Holds the start transparency text, which backs SukeSuke. Its Tag keeps the last accepted
        /// double.
        /// </summary>
        private TextBox textBoxSukeSuke;
        private Label label1;
        private Label label8;
        /// <summary>
        /// Holds the end transparency text, which backs SukeSukeEnd, with the same Tag fallback.
        /// </summary>
        private TextBox textBoxSukeSukeEnd;

        /// <summary>
        /// 使用しているリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // components is only non-null when the designer created container-held components, so
            // it is checked before disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxStart = new System.Windows.Forms.GroupBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.textBoxSukeSuke = new System.Windows.Forms.TextBox();
            this.radioButtonStartNow = new System.Windows.Forms.RadioButton();
            this.radioButtonStartSet = new System.Windows.Forms.RadioButton();
            this.radioButtonStartFirst = new System.Windows.Forms.RadioButton();
            this.textBoxStart = new System.Windows.Forms.TextBox();
            this.checkBoxFadeIn = new System.Windows.Forms.CheckBox();
            this.groupBoxPosSize = new System.Windows.Forms.GroupBox();
            this.textBoxPosY = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxScale = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxPosX = new System.Windows.Forms.TextBox();
            this.groupBoxEnd = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.textBoxSukeSukeEnd = new System.Windows.Forms.TextBox();
            this.radioButtonEndNow = new System.Windows.Forms.RadioButton();
            this.textBoxEnd = new System.Windows.Forms.TextBox();
            this.radioButtonEndSet = new System.Windows.Forms.RadioButton();
            this.checkBoxFadeOut = new System.Windows.Forms.CheckBox();
            this.radioButtonEndLast = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textBoxEndPosY = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.textBoxEndScale = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.textBoxEndPosX = new System.Windows.Forms.TextBox();
            this.checkBoxMoveflg = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxDrawObjects = new System.Windows.Forms.GroupBox();
            this.numericUpDownZ = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBoxDrawObjects = new System.Windows.Forms.ComboBox();
            this.groupBoxStart.SuspendLayout();
            this.groupBoxPosSize.SuspendLayout();
            this.groupBoxEnd.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBoxDrawObjects.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownZ)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxStart
            // 
            this.groupBoxStart.Controls.Add(this.label15);
            this.groupBoxStart.Controls.Add(this.label13);
            this.groupBoxStart.Controls.Add(this.textBoxSukeSuke);
            this.groupBoxStart.Controls.Add(this.radioButtonStartNow);
            this.groupBoxStart.Controls.Add(this.radioButtonStartSet);
            this.groupBoxStart.Controls.Add(this.radioButtonStartFirst);
            this.groupBoxStart.Controls.Add(this.textBoxStart);
            this.groupBoxStart.Controls.Add(this.checkBoxFadeIn);
            this.groupBoxStart.Controls.Add(this.groupBoxPosSize);
            this.groupBoxStart.Location = new System.Drawing.Point(12, 108);
            this.groupBoxStart.Name = "groupBoxStart";
            this.groupBoxStart.Size = new System.Drawing.Size(244, 172);
            this.groupBoxStart.TabIndex = 1;
            this.groupBoxStart.TabStop = false;
            this.groupBoxStart.Text = "開始";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(114, 144);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(97, 12);
            this.label15.TabIndex = 6;
            this.label15.Text = "0～100 100で透明";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(4, 144);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(41, 12);
            this.label13.TabIndex = 5;
            this.label13.Text = "透明度";
            // 
            // textBoxSukeSuke
            // 
            this.textBoxSukeSuke.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxSukeSuke.Location = new System.Drawing.Point(51, 141);
            this.textBoxSukeSuke.Name = "textBoxSukeSuke";
            this.textBoxSukeSuke.Size = new System.Drawing.Size(57, 19);
            this.textBoxSukeSuke.TabIndex = 7;
            this.textBoxSukeSuke.Text = "0";
            this.textBoxSukeSuke.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxSukeSuke_Validating);
            // 
            // radioButtonStartNow
            // 
            this.radioButtonStartNow.AutoSize = true;
            this.radioButtonStartNow.Location = new System.Drawing.Point(6, 40);
            this.radioButtonStartNow.Name = "radioButtonStartNow";
            this.radioButtonStartNow.Size = new System.Drawing.Size(47, 16);
            this.radioButtonStartNow.TabIndex = 1;
            this.radioButtonStartNow.TabStop = true;
            this.radioButtonStartNow.Text = "現在";
            this.radioButtonStartNow.UseVisualStyleBackColor = true;
            // 
            // radioButtonStartSet
            // 
            this.radioButtonStartSet.AutoSize = true;
            this.radioButtonStartSet.Location = new System.Drawing.Point(6, 62);
            this.radioButtonStartSet.Name = "radioButtonStartSet";
            this.radioButtonStartSet.Size = new System.Drawing.Size(47, 16);
            this.radioButtonStartSet.TabIndex = 2;
            this.radioButtonStartSet.Text = "指定";
            this.radioButtonStartSet.UseVisualStyleBackColor = true;
            // 
            // radioButtonStartFirst
            // 
            this.radioButtonStartFirst.AutoSize = true;
            this.radioButtonStartFirst.Checked = true;
            this.radioButtonStartFirst.Location = new System.Drawing.Point(6, 18);
            this.radioButtonStartFirst.Name = "radioButtonStartFirst";
            this.radioButtonStartFirst.Size = new System.Drawing.Size(65, 16);
            this.radioButtonStartFirst.TabIndex = 0;
            this.radioButtonStartFirst.TabStop = true;
            this.radioButtonStartFirst.Text = "最初から";
            this.radioButtonStartFirst.UseVisualStyleBackColor = true;
            // 
            // textBoxStart
            // 
            this.textBoxStart.Location = new System.Drawing.Point(6, 84);
            this.textBoxStart.Name = "textBoxStart";
            this.textBoxStart.Size = new System.Drawing.Size(80, 19);
            this.textBoxStart.TabIndex = 3;
            this.textBoxStart.Text = "0.0";
            this.textBoxStart.TextChanged += new System.EventHandler(this.textBoxStart_TextChanged);
            this.textBoxStart.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxStart_Validating);
            // 
            // checkBoxFadeIn
            // 
            this.checkBoxFadeIn.AutoSize = true;
            this.checkBoxFadeIn.Location = new System.Drawing.Point(6, 113);
            this.checkBoxFadeIn.Name = "checkBoxFadeIn";
            this.checkBoxFadeIn.Size = new System.Drawing.Size(76, 16);
            this.checkBoxFadeIn.TabIndex = 0;
            this.checkBoxFadeIn.Text = "フェードイン";
            this.checkBoxFadeIn.UseVisualStyleBackColor = true;
            // 
            // groupBoxPosSize
            // 
            this.groupBoxPosSize.Controls.Add(this.textBoxPosY);
            this.groupBoxPosSize.Controls.Add(this.label5);
            this.groupBoxPosSize.Controls.Add(this.label4);
            this.groupBoxPosSize.Controls.Add(this.textBoxScale);
            this.groupBoxPosSize.Controls.Add(this.label3);
            this.groupBoxPosSize.Controls.Add(this.label2);
            this.groupBoxPosSize.Controls.Add(this.textBoxPosX);
            this.groupBoxPosSize.Location = new System.Drawing.Point(102, 18);
            this.groupBoxPosSize.Name = "groupBoxPosSize";
            this.groupBoxPosSize.Size = new System.Drawing.Size(126, 111);
            this.groupBoxPosSize.TabIndex = 3;
            this.groupBoxPosSize.TabStop = false;
            this.groupBoxPosSize.Text = "初期位置・サイズ";
            // 
            // textBoxPosY
            // 
            this.textBoxPosY.Location = new System.Drawing.Point(52, 78);
            this.textBoxPosY.Name = "textBoxPosY";
            this.textBoxPosY.Size = new System.Drawing.Size(57, 19);
            this.textBoxPosY.TabIndex = 2;
            this.textBoxPosY.Text = "0";
            this.textBoxPosY.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxPosY_Validating);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(42, 85);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(11, 12);
            this.label5.TabIndex = 6;
            this.label5.Text = "y";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(41, 60);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(11, 12);
            this.label4.TabIndex = 5;
            this.label4.Text = "x";
            // 
            // textBoxScale
            // 
            this.textBoxScale.Location = new System.Drawing.Point(52, 22);
            this.textBoxScale.Name = "textBoxScale";
            this.textBoxScale.Size = new System.Drawing.Size(57, 19);
            this.textBoxScale.TabIndex = 0;
            this.textBoxScale.Text = "1.0";
            this.textBoxScale.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxScale_Validating);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 25);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 3;
            this.label3.Text = "倍率";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "位置";
            // 
            // textBoxPosX
            // 
            this.textBoxPosX.Location = new System.Drawing.Point(52, 53);
            this.textBoxPosX.Name = "textBoxPosX";
            this.textBoxPosX.Size = new System.Drawing.Size(57, 19);
            this.textBoxPosX.TabIndex = 1;
            this.textBoxPosX.Text = "0";
            this.textBoxPosX.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxPosX_Validating);
            // 
            // groupBoxEnd
            // 
            this.groupBoxEnd.Controls.Add(this.label1);
            this.groupBoxEnd.Controls.Add(this.label8);
            this.groupBoxEnd.Controls.Add(this.textBoxSukeSukeEnd);
            this.groupBoxEnd.Controls.Add(this.radioButtonEndNow);
            this.groupBoxEnd.Controls.Add(this.textBoxEnd);
            this.groupBoxEnd.Controls.Add(this.radioButtonEndSet);
            this.groupBoxEnd.Controls.Add(this.checkBoxFadeOut);
            this.groupBoxEnd.Controls.Add(this.radioButtonEndLast);
            this.groupBoxEnd.Controls.Add(this.groupBox1);
            this.groupBoxEnd.Location = new System.Drawing.Point(262, 110);
            this.groupBoxEnd.Name = "groupBoxEnd";
            this.groupBoxEnd.Size = new System.Drawing.Size(239, 170);
            this.groupBoxEnd.TabIndex = 2;
            this.groupBoxEnd.TabStop = false;
            this.groupBoxEnd.Text = "終了";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(116, 142);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(97, 12);
            this.label1.TabIndex = 9;
            this.label1.Text = "0～100 100で透明";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 143);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 12);
            this.label8.TabIndex = 8;
            this.label8.Text = "透明度";
            // 
            // textBoxSukeSukeEnd
            // 
            this.textBoxSukeSukeEnd.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxSukeSukeEnd.Location = new System.Drawing.Point(53, 139);
            this.textBoxSukeSukeEnd.Name = "textBoxSukeSukeEnd";
            this.textBoxSukeSukeEnd.Size = new System.Drawing.Size(57, 19);
            this.textBoxSukeSukeEnd.TabIndex = 10;
            this.textBoxSukeSukeEnd.Text = "0";
            this.textBoxSukeSukeEnd.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxSukeSukeEnd_Validating);
            // 
            // radioButtonEndNow
            // 
            this.radioButtonEndNow.AutoSize = true;
            this.radioButtonEndNow.Location = new System.Drawing.Point(6, 40);
            this.radioButtonEndNow.Name = "radioButtonEndNow";
            this.radioButtonEndNow.Size = new System.Drawing.Size(47, 16);
            this.radioButtonEndNow.TabIndex = 1;
            this.radioButtonEndNow.TabStop = true;
            this.radioButtonEndNow.Text = "現在";
            this.radioButtonEndNow.UseVisualStyleBackColor = true;
            // 
            // textBoxEnd
            // 
            this.textBoxEnd.Location = new System.Drawing.Point(6, 84);
            this.textBoxEnd.Name = "textBoxEnd";
            this.textBoxEnd.Size = new System.Drawing.Size(80, 19);
            this.textBoxEnd.TabIndex = 3;
            this.textBoxEnd.Text = "0.0";
            this.textBoxEnd.TextChanged += new System.EventHandler(this.textBoxEnd_TextChanged);
            this.textBoxEnd.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxEnd_Validating);
            // 
            // radioButtonEndSet
            // 
            this.radioButtonEndSet.AutoSize = true;
            this.radioButtonEndSet.Location = new System.Drawing.Point(6, 62);
            this.radioButtonEndSet.Name = "radioButtonEndSet";
            this.radioButtonEndSet.Size = new System.Drawing.Size(47, 16);
            this.radioButtonEndSet.TabIndex = 2;
            this.radioButtonEndSet.Text = "指定";
            this.radioButtonEndSet.UseVisualStyleBackColor = true;
            // 
            // checkBoxFadeOut
            // 
            this.checkBoxFadeOut.AutoSize = true;
            this.checkBoxFadeOut.Location = new System.Drawing.Point(6, 111);
            this.checkBoxFadeOut.Name = "checkBoxFadeOut";
            this.checkBoxFadeOut.Size = new System.Drawing.Size(84, 16);
            this.checkBoxFadeOut.TabIndex = 1;
            this.checkBoxFadeOut.Text = "フェードアウト";
            this.checkBoxFadeOut.UseVisualStyleBackColor = true;
            // 
            // radioButtonEndLast
            // 
            this.radioButtonEndLast.AutoSize = true;
            this.radioButtonEndLast.Checked = true;
            this.radioButtonEndLast.Location = new System.Drawing.Point(6, 18);
            this.radioButtonEndLast.Name = "radioButtonEndLast";
            this.radioButtonEndLast.Size = new System.Drawing.Size(66, 16);
            this.radioButtonEndLast.TabIndex = 0;
            this.radioButtonEndLast.TabStop = true;
            this.radioButtonEndLast.Text = "最後まで";
            this.radioButtonEndLast.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textBoxEndPosY);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.textBoxEndScale);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.label18);
            this.groupBox1.Controls.Add(this.textBoxEndPosX);
            this.groupBox1.Controls.Add(this.checkBoxMoveflg);
            this.groupBox1.Location = new System.Drawing.Point(92, 18);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(127, 111);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "位置・サイズ";
            // 
            // textBoxEndPosY
            // 
            this.textBoxEndPosY.Location = new System.Drawing.Point(52, 78);
            this.textBoxEndPosY.Name = "textBoxEndPosY";
            this.textBoxEndPosY.Size = new System.Drawing.Size(57, 19);
            this.textBoxEndPosY.TabIndex = 2;
            this.textBoxEndPosY.Text = "0";
            this.textBoxEndPosY.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxEndPosY_Validating);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(42, 85);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(11, 12);
            this.label14.TabIndex = 6;
            this.label14.Text = "y";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(41, 60);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(11, 12);
            this.label16.TabIndex = 5;
            this.label16.Text = "x";
            // 
            // textBoxEndScale
            // 
            this.textBoxEndScale.Location = new System.Drawing.Point(52, 22);
            this.textBoxEndScale.Name = "textBoxEndScale";
            this.textBoxEndScale.Size = new System.Drawing.Size(57, 19);
            this.textBoxEndScale.TabIndex = 0;
            this.textBoxEndScale.Text = "1.0";
            this.textBoxEndScale.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxEndScale_Validating);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(6, 25);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(29, 12);
            this.label17.TabIndex = 3;
            this.label17.Text = "倍率";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(6, 53);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(29, 12);
            this.label18.TabIndex = 2;
            this.label18.Text = "位置";
            // 
            // textBoxEndPosX
            // 
            this.textBoxEndPosX.Location = new System.Drawing.Point(52, 53);
            this.textBoxEndPosX.Name = "textBoxEndPosX";
            this.textBoxEndPosX.Size = new System.Drawing.Size(57, 19);
            this.textBoxEndPosX.TabIndex = 1;
            this.textBoxEndPosX.Text = "0";
            this.textBoxEndPosX.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxEndPosX_Validating);
            // 
            // checkBoxMoveflg
            // 
            this.checkBoxMoveflg.AutoSize = true;
            this.checkBoxMoveflg.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.checkBoxMoveflg.ForeColor = System.Drawing.Color.MediumBlue;
            this.checkBoxMoveflg.Location = new System.Drawing.Point(8, 0);
            this.checkBoxMoveflg.Name = "checkBoxMoveflg";
            this.checkBoxMoveflg.Size = new System.Drawing.Size(90, 16);
            this.checkBoxMoveflg.TabIndex = 0;
            this.checkBoxMoveflg.Text = "動かしたいの";
            this.checkBoxMoveflg.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Enabled = false;
            this.buttonOK.Location = new System.Drawing.Point(345, 292);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 100;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(426, 292);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 101;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // groupBoxDrawObjects
            // 
            this.groupBoxDrawObjects.Controls.Add(this.numericUpDownZ);
            this.groupBoxDrawObjects.Controls.Add(this.label7);
            this.groupBoxDrawObjects.Controls.Add(this.label6);
            this.groupBoxDrawObjects.Controls.Add(this.comboBoxDrawObjects);
            this.groupBoxDrawObjects.Location = new System.Drawing.Point(14, 12);
            this.groupBoxDrawObjects.Name = "groupBoxDrawObjects";
            this.groupBoxDrawObjects.Size = new System.Drawing.Size(487, 90);
            this.groupBoxDrawObjects.TabIndex = 0;
            this.groupBoxDrawObjects.TabStop = false;
            this.groupBoxDrawObjects.Text = "描画";
            // 
            // numericUpDownZ
            // 
            this.numericUpDownZ.Location = new System.Drawing.Point(102, 22);
            this.numericUpDownZ.Name = "numericUpDownZ";
            this.numericUpDownZ.Size = new System.Drawing.Size(64, 19);
            this.numericUpDownZ.TabIndex = 0;
            this.numericUpDownZ.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(16, 56);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(80, 12);
            this.label7.TabIndex = 3;
            this.label7.Text = "描画オブジェクト";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(32, 24);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(64, 12);
            this.label6.TabIndex = 1;
            this.label6.Text = "Zインデックス";
            // 
            // comboBoxDrawObjects
            // 
            this.comboBoxDrawObjects.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDrawObjects.FormattingEnabled = true;
            this.comboBoxDrawObjects.Location = new System.Drawing.Point(102, 53);
            this.comboBoxDrawObjects.Name = "comboBoxDrawObjects";
            this.comboBoxDrawObjects.Size = new System.Drawing.Size(134, 20);
            this.comboBoxDrawObjects.TabIndex = 1;
            this.comboBoxDrawObjects.SelectedIndexChanged += new System.EventHandler(this.comboBoxDrawObjects_SelectedIndexChanged);
            // 
            // AddEditTimeUnitForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(518, 327);
            this.Controls.Add(this.groupBoxDrawObjects);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupBoxEnd);
            this.Controls.Add(this.groupBoxStart);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "AddEditTimeUnitForm";
            this.Text = "タイムラインユニット";
            this.groupBoxStart.ResumeLayout(false);
            this.groupBoxStart.PerformLayout();
            this.groupBoxPosSize.ResumeLayout(false);
            this.groupBoxPosSize.PerformLayout();
            this.groupBoxEnd.ResumeLayout(false);
            this.groupBoxEnd.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBoxDrawObjects.ResumeLayout(false);
            this.groupBoxDrawObjects.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownZ)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AddEditTimeUnitForm()
        {
            // The OK button starts disabled. Selecting index 0 below raises SelectedIndexChanged,
            // which enables it. With no draw objects in the list, OK stays disabled.
            InitializeComponent();

            // 描画オブジェクトコンボボックスを埋める
            foreach (DrawObject draw in 
                ApplicationManager.GetInstance().DrawObjectManager.Draws)
            {
                // The items are the DrawObject instances themselves, so the DrawObject getter can
                // cast SelectedItem back directly.
                comboBoxDrawObjects.Items.Add(draw);
            }
            // The check is needed because setting SelectedIndex to 0 on an empty list would throw
            // ArgumentOutOfRangeException.
            if (comboBoxDrawObjects.Items.Count != 0)
            {
                // The first draw object is preselected, so a new unit uses it unless the caller
                // assigns DrawObject.
                comboBoxDrawObjects.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 開始テキストボックス内容変更イベントハンドラ。
        /// 開始ラジオボタンを動かす。
        /// </summary>
        /// <param name="sender">無視。</param>
        /// <param name="e">無視。</param>
        private void textBoxStart_TextChanged(object sender, EventArgs e)
        {
            // Any change to the start text checks the "set" radio button, and that includes
            // changes made in code. A StartTime assignment moves the choice away from "first" or
            // "now". So when filling the dialog, assign StartTime before StartFirst or StartNow.
            radioButtonStartSet.Checked = true;
        }

        /// <summary>
        /// 終了テキストボックス内容変更イベントハンドラ。
        /// 終了ラジオボタンを動かす。
        /// </summary>
        /// <param name="sender">無視。</param>
        /// <param name="e">無視。</param>
        private void textBoxEnd_TextChanged(object sender, EventArgs e)
        {
            // Any change to the end text checks the "set" radio button, and that includes changes
            // made in code. Assign EndTime before EndLast or EndNow, or the chosen mode is
            // overwritten.
            radioButtonEndSet.Checked = true;
        }

        /// <summary>
        /// 開始テキストボックスがフォーカスを失ったとき、
        /// 数数値かどうかをチェックする。
        /// 不正な値ならばエラーダイアログを表示する。
        /// </summary>
        /// <param name="sender">無視</param>
        /// <param name="e">無視</param>
        private void textBoxStart_Validating(object sender, CancelEventArgs e)
        {
			// Worked case: with Set checked, "1.50" parses to 1.5, the box shows "1.5" and Tag
			// becomes 1.5. Typing "abc" next shows the error and restores "1.5". An empty box also
			// fails to parse and takes the same path. Parsing follows the current culture's number
			// format.
			try
			{
				// Tag holds the last value that parsed. It starts as null, so on a first bad entry
				// the cast in the catch below throws and the text falls back to "0". e.Cancel is
				// never set, so focus always moves on after the message.
				double value = Convert.ToDouble(textBoxStart.Text);
				// The text is rewritten in its normalized form, so "0.0" becomes "0". That raises
				// TextChanged, so it is done only when "set" is already chosen.
				if (radioButtonStartSet.Checked)
					textBoxStart.Text = value.ToString();
				// Tag is updated even when the text is left as typed, so the fallback always
				// tracks the last value that parsed.
				textBoxStart.Tag = value;
			}
			catch
			{
				// The message box is modal, so the restore below runs only after the user closes
				// it.
				MessageBox.Show("数値が不正な形式です", "エラー", 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				try
				{
					// Tag is cast back to double, the same type it was stored as, because unboxing
					// needs an exact type match.
					textBoxStart.Text = ((double)textBoxStart.Tag).ToString();
				}
				catch
				{
					textBoxStart.Text = "0";
				}
			}
        }

        /// <summary>
        /// 終了テキストボックスがフォーカスを失ったとき、
        /// 数数値かどうかをチェックする。
        /// 不正な値ならばエラーダイアログを表示する。
        /// </summary>
        /// <param name="sender">無視</param>
        /// <param name="e">無視</param>
        private void textBoxEnd_Validating(object sender, CancelEventArgs e)
        {
			// Mirrors textBoxStart_Validating for the end time, with the same Tag fallback and "0"
			// default.
			try
			{
				double value = Convert.ToDouble(textBoxEnd.Text);
				if (radioButtonEndSet.Checked)
					textBoxEnd.Text = value.ToString();
				textBoxEnd.Tag = value;
			}
			catch
			{
				MessageBox.Show("数値が不正な形式です", "エラー", 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				try
				{
					textBoxEnd.Text = ((double)textBoxEnd.Tag).ToString();
				}
				catch
				{
					textBoxEnd.Text = "0";
				}
			}
       }

        /// <summary>
        /// 倍率テキストボックスがフォーカスを失ったとき、
        /// 数数値かどうかをチェックする。
        /// 不正な値ならばエラーダイアログを表示する。
        /// </summary>
        /// <param name="sender">無視</param>
        /// <param name="e">無視</param>
        private void textBoxScale_Validating(object sender, CancelEventArgs e)
        {
			// Worked case: "2.50" becomes "2.5" with Tag 2.5. A later "0" or "-1" shows the error
			// and restores "2.5", or "1" if nothing valid was entered before.
			try
			{
				double value = Convert.ToDouble(textBoxScale.Text);
				// Zero and negative scales are sent through the same error path as unparsable
				// text, by throwing into the catch below.
				if (value <= 0)
					throw new Exception(); // あっさりパス
				// Unlike the time boxes, the scale box is not tied to a radio button, so its text
				// is always rewritten.
				textBoxScale.Text = value.ToString();
				textBoxScale.Tag = value;
			}
			catch
			{
				MessageBox.Show("数値が不正な形式です", "エラー", 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				try
				{
					// The fallback is the last accepted positive scale when there is one.
					textBoxScale.Text = ((double)textBoxScale.Tag).ToString();
				}
				catch
				{
					textBoxScale.Text = "1";
				}
			}
        }

        /// <summary>
        /// 終了倍率テキストボックスがフォーカスを失ったとき、
        /// 数数値かどうかをチェックする。
        /// 不正な値ならばエラーダイアログを表示する。
        /// </summary>
        /// <param name="sender">無視</param>
        /// <param name="e">無視</param>
        private void textBoxEndScale_Validating(object sender, CancelEventArgs e)
        {
			try
			{
				// A scale at or below zero is rejected here, like the start scale above.
				double value = Convert.ToDouble(textBoxEndScale.Text);
				if (value <= 0)
					throw new Exception(); // あっさりパス
				// Normalizes the text as the start scale does, so "3.0" becomes "3".
				textBoxEndScale.Text = value.ToString();
				textBoxEndScale.Tag = value;
			}
			catch
			{
				MessageBox.Show("数値が不正な形式です", "エラー", 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				try
				{
					textBoxEndScale.Text = ((double)textBoxEndScale.Tag).ToString();
				}
				catch
				{
					textBoxEndScale.Text = "1";
				}
			}
        }

        /// <summary>
        /// 終了位置Xテキストボックスがフォーカスを失ったとき、
        /// 整数値かどうかをチェックする。
        /// 不正な値ならばエラーダイアログを表示する。
        /// </summary>
        /// <param name="sender">無視</param>
        /// <param name="e">無視</param>
        private void textBoxEndPosX_Validating(object sender, CancelEventArgs e)
        {
			// Worked case: " +007 " parses, because Int32 parsing allows surrounding spaces and a
			// leading sign, and is shown as "7" with Tag 7. "1e3" and "1.5" fail and restore the
			// last accepted value or "0".
			try
			{
				// Only whole numbers pass, so "1.5" is rejected, and so is any value outside the
				// Int32 range.
				int value = Convert.ToInt32(textBoxEndPosX.Text);
				textBoxEndPosX.Text = value.ToString();
				textBoxEndPosX.Tag = value;
			}
			catch
			{
				MessageBox.Show("数値が不正な形式です", "エラー", 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				try
				{
					// Tag was stored as an int here, so the unboxing cast must be to int.
					textBoxEndPosX.Text = ((int)textBoxEndPosX.Tag).ToString();
				}
				catch
				{
					textBoxEndPosX.Text = "0";
				}
			}
        }

        /// <summary>
        /// 終了位置Yテキストボックスがフォーカスを失ったとき、
        /// 整数値かどうかをチェックする。
        /// 不正な値ならばエラーダイアログを表示する。
        /// </summary>
        /// <param name="sender">無視</param>
        /// <param name="e">無視</param>
        private void textBoxEndPosY_Validating(object sender, CancelEventArgs e)
        {
			// Applies the same integer check as textBoxEndPosX_Validating, for the end Y
			// coordinate.
			try
			{
				int value = Convert.ToInt32(textBoxEndPosY.Text);
				textBoxEndPosY.Text = value.ToString();
				textBoxEndPosY.Tag = value;
			}
			catch
			{
				MessageBox.Show("数値が不正な形式です", "エラー", 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				try
				{
					textBoxEndPosY.Text = ((int)textBoxEndPosY.Tag).ToString();
				}
				catch
				{
					textBoxEndPosY.Text = "0";
				}
			}
        }

        /// <summary>
        /// 現在位置Xテキストボックスがフォーカスを失ったとき、
        /// 整数値かどうかをチェックする。
        /// 不正な値ならばエラーダイアログを表示する。
        /// </summary>
        /// <param name="sender">無視</param>
        /// <param name="e">無視</param>
        private void textBoxPosX_Validating(object sender, CancelEventArgs e)
        {
			// Applies the same integer check to the start X coordinate, which Position reads.
			try
			{
				int value = Convert.ToInt32(textBoxPosX.Text);
				textBoxPosX.Text = value.ToString();
				textBoxPosX.Tag = value;
			}
			catch
			{
				MessageBox.Show("数値が不正な形式です", "エラー", 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				try
				{
					textBoxPosX.Text = ((int)textBoxPosX.Tag).ToString();
				}
				catch
				{
					textBoxPosX.Text = "0";
				}
			}
        }

        /// <summary>
        /// 現在位置Yテキストボックスがフォーカスを失ったとき、
        /// 整数値かどうかをチェックする。
        /// 不正な値ならばエラーダイアログを表示する。
        /// </summary>
        /// <param name="sender">無視</param>
        /// <param name="e">無視</param>
        private void textBoxPosY_Validating(object sender, CancelEventArgs e)
        {
			// Applies the same integer check to the start Y coordinate.
			try
			{
				int value = Convert.ToInt32(textBoxPosY.Text);
				textBoxPosY.Text = value.ToString();
				textBoxPosY.Tag = value;
			}
			catch
			{
				MessageBox.Show("数値が不正な形式です", "エラー", 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				try
				{
					textBoxPosY.Text = ((int)textBoxPosY.Tag).ToString();
				}
				catch
				{
					textBoxPosY.Text = "0";
				}
			}
        }

        /// <summary>
        /// 描画オブジェクトコンボボックス内容変更イベントハンドラ。
        /// </summary>
        /// <param name="sender">無視</param>
        /// <param name="e">無視</param>
        private void comboBoxDrawObjects_SelectedIndexChanged(object sender, EventArgs e)
        {
            // 描画オブジェクトが未選択なら、OKボタンが押せないようにする
            buttonOK.Enabled = comboBoxDrawObjects.SelectedItem != null;
        }

        /// <summary>
        /// Zインデックス。
        /// ゲッタ、セッタ。
        /// </summary>
        public int ZIndex
        {
            get
            {
                // The value is cast to int. The control has no decimal places set, so it holds
                // whole numbers.
                return (int)numericUpDownZ.Value;
            }
            // For example, assigning 150 throws because it exceeds the default Maximum of 100.
            set
            {
                // NumericUpDown throws ArgumentOutOfRangeException outside its Minimum and
                // Maximum. The designer keeps the defaults of 0 to 100, with a start value of 10.
                numericUpDownZ.Value = value;
            }
        }

        /// <summary>
        /// ラジオボタンの状態。
        /// ゲッタ、セッタ。
        /// </summary>
        public bool StartFirst
        {
            get
            {
                return radioButtonStartFirst.Checked;
            }
            set
            {
                // The radio buttons in the start group exclude each other. Setting one to true
                // clears the others, but setting it to false checks none of them.
                radioButtonStartFirst.Checked = value;
            }
        }

        /// <summary>
        /// ラジオボタンの状態。
        /// ゲッタ、セッタ。
        /// </summary>
        public bool StartNow
        {
            // Shares the start group with StartFirst and StartSet, so the same one-of-three rule
            // applies.
            get
            {
                return radioButtonStartNow.Checked;
            }
            set
            {
                radioButtonStartNow.Checked = value;
            }
        }

        /// <summary>
        /// ラジオボタンの状態。
        /// ゲッタ、セッタ。
        /// </summary>
        public bool StartSet
        {
            // TextChanged on the start box checks this same button, so StartSet reads true after
            // any StartTime assignment that raises TextChanged.
            get
            {
                return radioButtonStartSet.Checked;
            }
            set
            {
                radioButtonStartSet.Checked = value;
            }
        }

        /// <summary>
        /// 開始時間。
        /// ゲッタ、セッタ。
        /// </summary>
        public double StartTime
        {
            get
            {
                // The text is parsed again on each read. A non-numeric text makes this getter
                // throw a FormatException.
                return Convert.ToDouble(textBoxStart.Text);
            }
            // The setter leaves textBoxStart.Tag untouched. A later invalid entry therefore falls
            // back to the last value that passed validation, or to "0", rather than to the value
            // set here.
            set
            {
                textBoxStart.Text = value.ToString();
            }
        }

        /// <summary>
        /// ラジオボタンの状態。
        /// ゲッタ、セッタ。
        /// </summary>
        public bool EndLast
        {
            get
            {
                return radioButtonEndLast.Checked;
            }
            set
            {
                radioButtonEndLast.Checked = value;
            }
        }

        /// <summary>
        /// ラジオボタンの状態。
        /// ゲッタ、セッタ。
        /// </summary>
        public bool EndNow
        {
            get
            {
                // Shares the end group with EndLast and EndSet under the same one-of-three rule.
                return radioButtonEndNow.Checked;
            }
            set
            {
                radioButtonEndNow.Checked = value;
            }
        }

        /// <summary>
        /// ラジオボタンの状態。
        /// ゲッタ、セッタ。
        /// </summary>
        public bool EndSet
        {
            get
            {
                // textBoxEnd_TextChanged also checks this button, so EndSet reads true after any
                // EndTime assignment that raises TextChanged.
                return radioButtonEndSet.Checked;
            }
            set
            {
                radioButtonEndSet.Checked = value;
            }
        }

        /// <summary>
        /// 終了時間。
        /// ゲッタ、セッタ。
        /// </summary>
        public double EndTime
        {
            get
            {
                // The text is parsed again on each read. A non-numeric text makes this getter
                // throw a FormatException.
                return Convert.ToDouble(textBoxEnd.Text);
            }
            // As with StartTime, Tag is not updated here; only textBoxEnd_Validating stores it.
            set
            {
                textBoxEnd.Text = value.ToString();
            }
        }

        /// <summary>
        /// 倍率。
        /// ゲッタ、セッタ。
        /// </summary>
        public double ScaleValue
        {
            get
            {
                // The text is parsed again on each read, like StartTime above.
                return Convert.ToDouble(textBoxScale.Text);
            }
            // No positive check runs in this setter. Assigning 0 shows "0", and ScaleValue returns
            // 0 until the box's Validating handler runs.
            set
            {
                textBoxScale.Text = value.ToString();
            }
        }

        /// <summary>
        /// 位置。
        /// ゲッタ、セッタ。
        /// </summary>
        public Point Position
        {
            get
            {
                // Both coordinates are parsed as Int32. Text that is not a whole number makes the
                // getter throw.
                return new Point(
                    Convert.ToInt32(textBoxPosX.Text),
                    Convert.ToInt32(textBoxPosY.Text));
            }
            // Only the two text boxes change. Their Tags stay as they were, as with the other
            // setters.
            set
            {
                textBoxPosX.Text = value.X.ToString();
                textBoxPosY.Text = value.Y.ToString();
            }
        }

        /// <summary>
        /// 描画オブジェクト。
        /// ゲッタ、セッタ。
        /// </summary>
        public DrawObject DrawObject
        {
            get
            {
                // The result is null when nothing is selected. The OK button is disabled in that
                // state.
                return (DrawObject)comboBoxDrawObjects.SelectedItem;
            }
            // Assigning null clears the selection, and comboBoxDrawObjects_SelectedIndexChanged
            // then disables OK.
            set
            {
                // The value should be one of the instances added in the constructor, because
                // SelectedItem looks it up among the existing items.
                comboBoxDrawObjects.SelectedItem = value;
            }
        }

        /// <summary>
        /// フェードイン。
        /// ゲッタ、セッタ。
        /// </summary>
        public bool FadeIn
        {
            get
            {
                // The fade-in box is independent of the start radio buttons and can be checked in
                // any start mode.
                return checkBoxFadeIn.Checked;
            }
            set
            {
                checkBoxFadeIn.Checked = value;
            }
        }
        
        /// <summary>
        /// フェードアウト。
        /// ゲッタ、セッタ。
        /// </summary>
        public bool FadeOut
        {
            get
            {
                // Likewise, the fade-out box is independent of the end radio buttons.
                return checkBoxFadeOut.Checked;
            }
            set
            {
                checkBoxFadeOut.Checked = value;
            }
        }

        /// <summary>
        /// 移動有り。
        /// ゲッタ、セッタ。
        /// </summary>
        public bool Moveflg
        {
            get
            {
                // This reports only the checkbox state. Reading EndPosition and EndScaleValue does
                // not depend on it.
                return checkBoxMoveflg.Checked;
            }
            set
            {
                checkBoxMoveflg.Checked = value;
            }
        }

        /// <summary>
        /// 不透明度のvalidate。
        /// </summary>
        /// <param name="sender">無視。</param>
        /// <param name="e">無視。</param>
        private void textBoxSukeSuke_Validating(object sender, CancelEventArgs e)
        {
			// Worked case: "150" passes and is shown as "150". "50%" fails, shows the error and
			// restores the last accepted value or "0".
			try
			{
				// The transparency value is parsed as a double. Only its format is checked here;
				// nothing enforces the 0 to 100 range shown on the label.
				double value = Convert.ToDouble(textBoxSukeSuke.Text);
                textBoxSukeSuke.Text = value.ToString();
                textBoxSukeSuke.Tag = value;
			}
			catch
			{
    			MessageBox.Show("数値が不正な形式です", "エラー",
    				MessageBoxButtons.OK, MessageBoxIcon.Error);
                try
                {
                    textBoxSukeSuke.Text = ((double)textBoxSukeSuke.Tag).ToString();
                }
                catch
                {
                    // The label gives 100 as transparent, so this default sits at the opposite,
                    // opaque end of the scale.
                    textBoxSukeSuke.Text = "0";
                }
			}
        }

        /// <summary>
        /// 不透明度。
        /// ゲッタ、セッタ。
        /// </summary>
        public double SukeSuke
        {
            get
            {
                // The value is parsed from the text on each read, with no range check.
                return Convert.ToDouble(textBoxSukeSuke.Text);
            }
            // Tag is not updated here, matching the other setters.
            set
            {
                textBoxSukeSuke.Text = value.ToString();   
            }
        }
        
        /// <summary>
        /// 不透明度のvalidate。
        /// </summary>
        /// <param name="sender">無視。</param>
        /// <param name="e">無視。</param>
        private void textBoxSukeSukeEnd_Validating(object sender, CancelEventArgs e)
        {
			// Runs the same parse-and-restore cycle as textBoxSukeSuke_Validating, for the end
			// transparency.
			try
			{
				// The transparency value is parsed as a double. Only its format is checked here;
				// nothing enforces the 0 to 100 range shown on the label.
				double value = Convert.ToDouble(textBoxSukeSukeEnd.Text);
                textBoxSukeSukeEnd.Text = value.ToString();
                textBoxSukeSukeEnd.Tag = value;
			}
			catch
			{
    			MessageBox.Show("数値が不正な形式です", "エラー",
    				MessageBoxButtons.OK, MessageBoxIcon.Error);
                try
                {
                    textBoxSukeSukeEnd.Text = ((double)textBoxSukeSukeEnd.Tag).ToString();
                }
                catch
                {
                    textBoxSukeSukeEnd.Text = "0";
                }
			}
        }

        /// <summary>
        /// 不透明度。
        /// ゲッタ、セッタ。
        /// </summary>
        public double SukeSukeEnd
        {
            get
            {
                // The value is parsed from the text on each read, with no range check.
                return Convert.ToDouble(textBoxSukeSukeEnd.Text);
            }
            set
            {
                textBoxSukeSukeEnd.Text = value.ToString();   
            }
        }

        /// <summary>
        /// 終了時点の倍率。
        /// ゲッタ、セッタ。
        /// </summary>
        public double EndScaleValue
        {
            get
            {
                // The text is parsed again on each read. A non-numeric text makes this getter
                // throw.
                return Convert.ToDouble(textBoxEndScale.Text);
            }
            // Like ScaleValue, this setter accepts zero or negative values. They are rejected only
            // when the box's Validating handler runs.
            set
            {
                textBoxEndScale.Text = value.ToString();
            }
        }

        /// <summary>
        /// 終了時点の位置。
        /// ゲッタ、セッタ。
        /// </summary>
        public Point EndPosition
        {
            get
            {
                // Both coordinates are parsed as Int32, as in Position.
                return new Point(
                    Convert.ToInt32(textBoxEndPosX.Text),
                    Convert.ToInt32(textBoxEndPosY.Text));
            }
            // Assigns X and then Y to the end boxes without touching their Tags.
            set
            {
                textBoxEndPosX.Text = value.X.ToString();
                textBoxEndPosY.Text = value.Y.ToString();
            }
        }    
    }
}
