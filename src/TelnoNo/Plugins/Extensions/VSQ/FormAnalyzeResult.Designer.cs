namespace TelnoNo.Plugins.Extensions.VSQ
{
	partial class FormAnalyzeResult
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
			this.panelBottom = new System.Windows.Forms.Panel();
			this.tabControlTracks = new System.Windows.Forms.TabControl();
			this.panelBottomRight = new System.Windows.Forms.Panel();
			this.buttonClose = new System.Windows.Forms.Button();
			this.panelBottom.SuspendLayout();
			this.panelBottomRight.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelBottom
			// 
			this.panelBottom.Controls.Add(this.panelBottomRight);
			this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelBottom.Location = new System.Drawing.Point(0, 393);
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.Size = new System.Drawing.Size(471, 34);
			this.panelBottom.TabIndex = 0;
			// 
			// tabControlTracks
			// 
			this.tabControlTracks.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlTracks.Location = new System.Drawing.Point(0, 0);
			this.tabControlTracks.Name = "tabControlTracks";
			this.tabControlTracks.SelectedIndex = 0;
			this.tabControlTracks.Size = new System.Drawing.Size(471, 393);
			this.tabControlTracks.TabIndex = 1;
			// 
			// panelBottomRight
			// 
			this.panelBottomRight.Controls.Add(this.buttonClose);
			this.panelBottomRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelBottomRight.Location = new System.Drawing.Point(387, 0);
			this.panelBottomRight.Name = "panelBottomRight";
			this.panelBottomRight.Size = new System.Drawing.Size(84, 34);
			this.panelBottomRight.TabIndex = 1;
			// 
			// buttonClose
			// 
			this.buttonClose.Location = new System.Drawing.Point(3, 6);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(75, 23);
			this.buttonClose.TabIndex = 1;
			this.buttonClose.Text = "閉じる";
			this.buttonClose.UseVisualStyleBackColor = true;
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// FormAnalyzeResult
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(471, 427);
			this.Controls.Add(this.tabControlTracks);
			this.Controls.Add(this.panelBottom);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "FormAnalyzeResult";
			this.Text = "解析結果";
			this.panelBottom.ResumeLayout(false);
			this.panelBottomRight.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Panel panelBottom;
		private System.Windows.Forms.TabControl tabControlTracks;
		private System.Windows.Forms.Panel panelBottomRight;
		private System.Windows.Forms.Button buttonClose;
	}
}
