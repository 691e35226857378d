/*
 * Draws a sample swatch for a pair of colors: a rounded box filled with a 45-degree two-color
 * gradient and outlined with a one-pixel solid black pen. The constructor sizes the control and
 * builds the outline path and a first brush from the saved default colors. RefreshColors swaps in
 * a brush for a new pair and invalidates, so OnPaint redraws with it. The path and the brush
 * rectangle keep the size given at construction.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DashBoard
{
	public class ColorExampleControl : System.Windows.Forms.UserControl
	{
		private const int BoundingLinePenWidth = 1;
		private const DashStyle BoundingLinePenStyle = DashStyle.Solid;

		private System.ComponentModel.IContainer components;

		private GraphicsPath BoundingPath;
		private LinearGradientBrush BoundingGradientBrush;
		private Pen BoundingLinePen;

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
			this.SuspendLayout();
			// 
			// ColorExampleControl
			// 
			this.Name = "ColorExampleControl";
			this.Size = new System.Drawing.Size(201, 66);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Width-1 and Height-1 keep the right and bottom edges of the outline on visible pixels;
		/// with width 201, the box spans x 0 to 200.
		/// </summary>
		public ColorExampleControl(int width, int height)
			: base()
		{
			// This call is required by the Windows.Forms Designer.
			this.InitializeComponent();
			this.Height = height;
			this.Width = width;
						
			this.BoundingLinePen = new Pen(Color.Black, BoundingLinePenWidth);
			this.BoundingLinePen.DashStyle = DashStyle.Solid;

			this.BoundingPath = CommonFunctions.GetMonitorRoundedBoxPath(0,0, this.Width-1, this.Height-1);
			if (this.BoundingGradientBrush != null)
			{
				this.BoundingGradientBrush.Dispose();
			}
			Rectangle r = new Rectangle(0,0,this.Width-1,this.Height-1);
			this.BoundingGradientBrush = new LinearGradientBrush(
				r, Properties.Settings.Default.DefaultColor1, Properties.Settings.Default.DefaultColor2, 45); 
		}
		/// <summary>
		/// Disposes the previous brush before replacing it, so repeated calls do not pile up GDI
		/// brushes. Invalidate queues the repaint that shows the new colors.
		/// </summary>
		public void RefreshColors(Color Color1, Color Color2)
		{
			if (this.BoundingGradientBrush != null)
			{
				this.BoundingGradientBrush.Dispose();
			}
			Rectangle r = new Rectangle(0,0,this.Width-1,this.Height-1);
			this.BoundingGradientBrush = new LinearGradientBrush(
				r, Color1, Color2, 45);
			this.Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// Filling before drawing keeps the outline on top of the gradient's edge pixels.
			e.Graphics.FillPath(this.BoundingGradientBrush, this.BoundingPath);
			e.Graphics.DrawPath(this.BoundingLinePen, this.BoundingPath);
		}
	}
}
