/*
 * Shows the application manager's shared objects control in a resizable tool window. The control
 * is docked to fill the window when the window becomes visible and is removed when the window is
 * hidden. On load the window takes its position and size from the configuration, and after that
 * each move writes the position back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using TelnoNo.Managers;


namespace TelnoNo.Forms
{
	class ObjectsControlForm : Form
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Set only after Load has applied the saved position, so Move events raised during startup
		/// don't overwrite the stored value.
		/// </summary>
		private bool initFlag;

		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// ObjectsControlForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 207, 487 );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "ObjectsControlForm";
			this.Text = "オブジェクトリスト";
			this.VisibleChanged += new System.EventHandler( this.ObjectsControlForm_VisibleChanged );
			this.Move += new EventHandler( ObjectsControlForm_Move );
			this.Load += new EventHandler( ObjectsControlForm_Load );
			this.ResumeLayout( false );
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ObjectsControlForm()
		{
			InitializeComponent();
		}

		private void ObjectsControlForm_VisibleChanged( object sender, EventArgs e )
		{
			Control c = ApplicationManager.GetInstance().ObjectsControl;

			if( Visible )
			{
				// The check stops the control from being added again each time the window is
				// shown.
				if( !Controls.Contains( c ) )
				{
					c.Dock = DockStyle.Fill;
					Controls.Add( c );
				}
			}
			else
			{
				Controls.Remove( c );
			}
		}

		private void ObjectsControlForm_Load( object sender, EventArgs e )
		{
			Configuration c = ApplicationManager.GetInstance().Configuration;

			this.Location = c.ObjectFormPosition;
			this.Size = c.ObjectFormSize;
			// This is set after Location is assigned, so the Move event raised by that assignment
			// is not saved back. Size is restored here but never saved back.
			initFlag = true;
		}

		private void ObjectsControlForm_Move( object sender, EventArgs e )
		{
			if( initFlag )
			{
				ApplicationManager.GetInstance().Configuration.ObjectFormPosition = this.Location;
			}
		}
	}
}
