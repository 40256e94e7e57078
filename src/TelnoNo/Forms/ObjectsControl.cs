/*
 * Binds a list box to the shared DrawObject list, so items added, removed or cleared show at once.
 * The panel below holds the selected object's property control.
 */
using System;
using System.Windows.Forms;
using TelnoNo.Draws;
using TelnoNo.Managers;

namespace TelnoNo.Forms
{
	/// <summary>
	/// 描画オブジェクトの一覧と、選んだオブジェクトのプロパティ画面。
	/// </summary>
	class ObjectsControl : UserControl
	{
		ListBox listBoxObjects = new ListBox();
		Panel panelProperty = new Panel();

		public ObjectsControl()
		{
			listBoxObjects.Dock = DockStyle.Top;
			listBoxObjects.Height = 120;
			listBoxObjects.DataSource = ApplicationManager.GetInstance().DrawObjectManager.Draws;
			listBoxObjects.SelectedIndexChanged += new EventHandler(listBoxObjects_SelectedIndexChanged);
			panelProperty.Dock = DockStyle.Fill;
			panelProperty.AutoScroll = true;
			Controls.Add(panelProperty);
			// The list is added last, so it docks to the top first and the Fill panel takes the
			// rest.
			Controls.Add(listBoxObjects);
		}

		private void listBoxObjects_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Cleared on every selection change, so no selection, or an object without a property
			// control, leaves the panel empty.
			panelProperty.Controls.Clear();
			DrawObject draw = listBoxObjects.SelectedItem as DrawObject;
			Control property = (draw == null) ? null : draw.GraphicObject.GetPropertyControl();
			if (property != null)
			{
				property.Dock = DockStyle.Top;
				panelProperty.Controls.Add(property);
				property.Refresh();
			}
		}
	}
}
