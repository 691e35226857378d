/*
 * A panel that paints a translucent gray wash over whatever is behind it. Its background painting
 * is suppressed and the window is marked transparent, so only the OnPaint fill is drawn.
 */
namespace DashBoard.Controls
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	public class TransparentPanel : Panel
	{
		private int _opacity = 70;
		public int Opacity
		{
			get{return _opacity;}
			set
			{
				if(value < 0 || value > 100)
				{
					throw new ArgumentException("Invalid value.  Opacity must be between 0 and 100 percent.");
				}
				_opacity = value;
				Invalidate();
				// Redraws the parent's area under the panel as well, so the content behind it
				// shows through again before the new shade is applied.
				if(this.Parent != null)
				{
					this.Parent.Invalidate(new Rectangle(this.Location, this.Size), true);
				}
			}
		}
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				cp.ExStyle |= 0x00000020; //WS_EX_TRANSPARENT
				return cp;
			}
		}


		/// <summary>
		/// Left empty so that nothing erases what lies behind the panel before the fill.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			int color = 0;
			// Maps a percentage to an alpha value from 0 to 255; for example, 70 * 2.55 = 178.5,
			// which truncates to 178.
			color = (int)(_opacity * 2.55);
			pe.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(color, Color.Gray)), this.ClientRectangle);
		}
	}
}
