/*
 * Draws one bar, shaped by a GanttBarStyleItem, across the control's client area. It draws on
 * screen through the Paint event and onto any Graphics through Print. Both paths go through
 * PaintTask. Print shifts the drawing origin to the control's location and clips to its size
 * before painting, then undoes both.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

namespace DashBoard.Controls
{
	public class FakeTaskControl : UserControl, IPrintable
	{
		private GanttBarStyleItem style = new GanttBarStyleItem();
		private System.ComponentModel.IContainer components;

		public FakeTaskControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// FakeTaskControl
			//
            this.SuspendLayout();
			this.Name = "FakeTaskControl";
			this.Size = new System.Drawing.Size(104, 12);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.FakeTaskControl_Paint);
		    this.ResumeLayout(false);
        }
		#endregion

		/// <summary>
		/// The bar keeps one pixel free at top and bottom and one at the right, then is narrowed by
		/// the start and end offsets. For example, a 104x12 client area gives y=1, height 10, and
		/// width 103 minus both offsets, with x moved right by the start offset.
		/// </summary>
		private void PaintTask(Graphics g)
		{
			int x = 0;
			int y = 1;
			int h,w;
			Size s = this.ClientSize;
			w = s.Width - 1;
			h = this.ClientSize.Height - 2;

			x += style.StartStyle.GetOffsetX();
			w -= style.StartStyle.GetOffsetX() + style.EndStyle.GetOffsetX();

			style.DrawShape(g, new Rectangle(x, y, w, h));
		}
		public GanttBarStyleItem Style {
			get {
				return style;
			}
			set {
				style = value;
			}
		}

		private void FakeTaskControl_Paint(object sender, PaintEventArgs e)
		{
			PaintTask(e.Graphics);
		}

		#region IPrintable Members

		public void Print(Graphics g)
		{
			// The caller's clip is saved so it can be put back with Replace. The translation is
			// undone by moving back the same amount.
			Region r = g.Clip;
			g.TranslateTransform(this.Location.X,this.Location.Y);
			g.SetClip(new RectangleF(0, 0, this.Size.Width+1, this.Size.Height+1));
			PaintTask(g);
		    g.TranslateTransform(-this.Location.X,-this.Location.Y);
			g.SetClip(r,CombineMode.Replace);
		}

		#endregion
	}
}
