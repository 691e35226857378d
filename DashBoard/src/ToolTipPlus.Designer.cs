using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ObraRo;

namespace DashBoard
{
	public partial class ToolTipPlus : System.ComponentModel.Component
	{
		private System.ComponentModel.IContainer components;
		private ToolTip toolTip1;

		public Control Owner;
		public IContainer Components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				if (tooltips != null)
				{
					foreach (KeyValuePair<object, string> kvp in tooltips)
					{
						object key = kvp.Key;
						if (key is Control)
						{
							((Control)key).MouseHover -= OnMouseHover;
							((Control)key).MouseLeave -= OnMouseLeave;
						}
						else if (key is ToolStripItem)
						{
							((ToolStripItem)key).MouseHover -= OnMouseHover;
							((ToolStripItem)key).MouseLeave -= OnMouseLeave;
						}
					}
					
					tooltips.Clear();
					tooltips = null;
				}

				DestroyTooltip();
				Owner = null;

				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
		}

		#endregion
	}
}
