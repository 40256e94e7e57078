using System;
using System.Windows.Forms;

namespace TelnoNo.Plugins.Extensions.SimpleImage {
	partial class PropertyControl {
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Panel panelPadding;
		private System.Windows.Forms.Panel panelMain;
		private System.Windows.Forms.Panel panelRight;
		private System.Windows.Forms.Button buttonBrowse;
		private System.Windows.Forms.TextBox textBoxFilename;
		private System.Windows.Forms.Label label1;

		/// <summary> 
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region コンポーネント デザイナで生成されたコード

		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			this.panelPadding = new System.Windows.Forms.Panel();
			this.panelMain = new System.Windows.Forms.Panel();
			this.textBoxFilename = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.panelRight = new System.Windows.Forms.Panel();
			this.buttonBrowse = new System.Windows.Forms.Button();
			this.panelMain.SuspendLayout();
			this.panelRight.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelPadding
			// 
			this.panelPadding.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelPadding.Location = new System.Drawing.Point(0, 0);
			this.panelPadding.Name = "panelPadding";
			this.panelPadding.Size = new System.Drawing.Size(375, 10);
			this.panelPadding.TabIndex = 1;
			// 
			// panelMain
			// 
			this.panelMain.Controls.Add(this.textBoxFilename);
			this.panelMain.Controls.Add(this.label1);
			this.panelMain.Controls.Add(this.panelRight);
			this.panelMain.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelMain.Location = new System.Drawing.Point(0, 10);
			this.panelMain.Name = "panelMain";
			this.panelMain.Size = new System.Drawing.Size(375, 47);
			this.panelMain.TabIndex = 2;
			// 
			// textBoxFilename
			// 
			this.textBoxFilename.Location = new System.Drawing.Point(3, 25);
			this.textBoxFilename.Name = "textBoxFilename";
			this.textBoxFilename.ReadOnly = true;
			this.textBoxFilename.Size = new System.Drawing.Size(279, 19);
			this.textBoxFilename.TabIndex = 3;
			// 
			// label1
			// 
			this.label1.Dock = System.Windows.Forms.DockStyle.Top;
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(288, 21);
			this.label1.TabIndex = 2;
			this.label1.Text = "　画像ファイル";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label1.SizeChanged += new System.EventHandler(this.label1_SizeChanged);
			// 
			// panelRight
			// 
			this.panelRight.Controls.Add(this.buttonBrowse);
			this.panelRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelRight.Location = new System.Drawing.Point(288, 0);
			this.panelRight.Name = "panelRight";
			this.panelRight.Size = new System.Drawing.Size(87, 47);
			this.panelRight.TabIndex = 0;
			// 
			// buttonBrowse
			// 
			this.buttonBrowse.Location = new System.Drawing.Point(3, 24);
			this.buttonBrowse.Name = "buttonBrowse";
			this.buttonBrowse.Size = new System.Drawing.Size(75, 23);
			this.buttonBrowse.TabIndex = 0;
			this.buttonBrowse.Text = "参照";
			this.buttonBrowse.UseVisualStyleBackColor = true;
			this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
			// 
			// PropertyControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.panelMain);
			this.Controls.Add(this.panelPadding);
			this.Name = "PropertyControl";
			this.Size = new System.Drawing.Size(375, 381);
			this.panelMain.ResumeLayout(false);
			this.panelMain.PerformLayout();
			this.panelRight.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
