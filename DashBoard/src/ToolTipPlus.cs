/*
 * One ToolTip is shared by every registered control and tool strip item, and each item's text is
 * kept in a dictionary keyed by that item. Register attaches hover and leave handlers once per
 * item; these show the text just below the cursor in Owner's client area or hide it again. Owner
 * must be set before any tip appears, and Components holds a ToolTip created again after
 * DestroyTooltip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObraRo;

namespace DashBoard
{
    /*
     * Manages one shared tooltip for the controls and tool strip items in the parent control
     * Each parent form registers/unregisters the items that it controls.
     * The mouse hover is captured for each registered item here, and the tooltip displayed below the cursor
    */

	public partial class ToolTipPlus : System.ComponentModel.Component
	{
		/// <summary>
		/// Keys are Control or ToolStripItem instances; the key set is also the list of
		/// subscriptions that Dispose detaches.
		/// </summary>
		Dictionary<object, string> tooltips = new Dictionary<object, string>();

		public ToolTipPlus()
		{
			InitializeComponent();
		}
		
		public void Register(Control control, string text)
		{
			// Registering the same item again only replaces its text, so the handlers are attached
			// once.
			if (tooltips.ContainsKey(control))
				tooltips[control] = text;
			else
			{
				tooltips.Add(control, text);
				control.MouseHover += OnMouseHover;
				control.MouseLeave += OnMouseLeave;
			}
		}

        public void Register(ToolStripItem item, string text)
        {
            if (tooltips.ContainsKey(item))
                tooltips[item] = text;
            else
            {
                tooltips.Add(item, text);
                item.MouseHover += OnMouseHover;
                item.MouseLeave += OnMouseLeave;
            }
        }

		public void UnRegister(Control control)
		{
			if (tooltips.ContainsKey(control))
			{
				tooltips.Remove(control);
				control.MouseHover -= OnMouseHover;
				control.MouseLeave -= OnMouseLeave;
			}
		}

        public void UnRegister(ToolStripItem item)
        {
            if (tooltips.ContainsKey(item))
            {
                tooltips.Remove(item);
                item.MouseHover -= OnMouseHover;
                item.MouseLeave -= OnMouseLeave;
            }
        }

		/// <summary>
		/// After this, the next hover creates a new ToolTip in Components.
		/// </summary>
		public void DestroyTooltip()
		{
			if (Owner == null || Owner.IsDisposed)
				return;

			if (toolTip1 != null)
			{
				toolTip1.Hide(Owner);
				toolTip1.Dispose();
				toolTip1 = null;
			}
		}

		private void OnMouseHover(object sender, EventArgs e)
		{
			if (Owner == null || Owner.IsDisposed)
				return;

			// Events from items already removed by UnRegister are ignored.
			if (!tooltips.ContainsKey(sender))
				return;

			try
			{
				if (toolTip1 == null)
					toolTip1 = new ToolTip(Components);

				string cbText = tooltips[sender];
				Point pt = Owner.PointToClient(Cursor.Position);
                // Moved 22 pixels down so the tip is not drawn under the cursor.
                pt.Y += 22;
				toolTip1.Show(cbText, Owner, pt);
			}
			catch
			{
				// form is closing
			}
		}

		private void OnMouseLeave(object sender, EventArgs e)
		{
			if (Owner == null || Owner.IsDisposed)
				return;

			try
			{
				if (toolTip1 != null)
					toolTip1.Hide(Owner);
			}
			catch
			{
				// form is closing
			}
		}

	}
}
