using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DashBoard {
	/// <summary>
	/// The middle part of a gantt bar: where in the 10 pixel bar height it sits, whether it is
	/// framed, and the brush and colour it is filled with.
	/// </summary>
	public class GanttMiddleStyleItem {
		/// <summary>
		/// TOP, MIDDLE and BOTTOM are thin lines at that height of the bar; the framed ones are
		/// thicker bars with an outline. FULL_FRAMED fills the whole bar height.
		/// </summary>
		public enum GanttMiddleShape {
			BLANK,
			TOP,
			TOP_FRAMED,
			MIDDLE,
			MIDDLE_FRAMED,
			BOTTOM,
			BOTTOM_FRAMED,
			FULL_FRAMED
		}

		private enum StoreEnumerations {
			SHAPE,
			STYLE,
			COLOR,
			ENDLIST = 1000
		}

		public bool IsBlank { get { return Shape == GanttMiddleShape.BLANK; } }

		public GanttMiddleShape Shape = GanttMiddleShape.FULL_FRAMED;

		/// <summary>
		/// The fill; its own colour is not used for drawing, Color is.
		/// </summary>
		public BrushStyleItem Style = new BrushStyleItem(true, false);

		public Color Color = Color.Black;

		public GanttMiddleStyleItem() {
		}

		public GanttMiddleStyleItem(GanttMiddleStyleItem copy) {
			this.Shape = copy.Shape;
			this.Style = new BrushStyleItem(copy.Style);
			this.Color = copy.Color;
		}

		public GanttMiddleStyleItem(GanttMiddleShape shape) {
			Shape = shape;
		}

		/// <summary>
		/// The bar takes the colour of the brush it is given.
		/// </summary>
		public GanttMiddleStyleItem(GanttMiddleShape shape, BrushStyleItem style) : this(shape) {
			Style = style;
			Color = style.Color;
		}

		public GanttMiddleStyleItem(BrushStyleItem style) : this(GanttMiddleShape.FULL_FRAMED, style) {
		}

		/// <summary>
		/// A full bar in one plain colour.
		/// </summary>
		public GanttMiddleStyleItem(Color color) : this(GanttMiddleShape.FULL_FRAMED, new BrushStyleItem(true, false, color)) {
		}

		/// <summary>
		/// The part of ContainingRectangle the shape covers. Lines are 3 pixels and framed bars
		/// 5 pixels high (the middle one 4), so a 10 pixel bar keeps them apart.
		/// </summary>
		private Rectangle GetShapeRectangle(Rectangle r) {
			switch (Shape) {
				case GanttMiddleShape.TOP:
					return new Rectangle(r.X, r.Y, r.Width, Math.Min(3, r.Height));
				case GanttMiddleShape.TOP_FRAMED:
					return new Rectangle(r.X, r.Y, r.Width, Math.Min(5, r.Height));
				case GanttMiddleShape.MIDDLE:
					return new Rectangle(r.X, r.Y + (r.Height - 3) / 2, r.Width, Math.Min(3, r.Height));
				case GanttMiddleShape.MIDDLE_FRAMED:
					return new Rectangle(r.X, r.Y + (r.Height - 4) / 2, r.Width, Math.Min(4, r.Height));
				case GanttMiddleShape.BOTTOM:
					return new Rectangle(r.X, r.Bottom - Math.Min(3, r.Height), r.Width, Math.Min(3, r.Height));
				case GanttMiddleShape.BOTTOM_FRAMED:
					return new Rectangle(r.X, r.Bottom - Math.Min(5, r.Height), r.Width, Math.Min(5, r.Height));
				default:
					return r;
			}
		}

		private bool IsFramed {
			get {
				return Shape == GanttMiddleShape.TOP_FRAMED || Shape == GanttMiddleShape.MIDDLE_FRAMED
					|| Shape == GanttMiddleShape.BOTTOM_FRAMED || Shape == GanttMiddleShape.FULL_FRAMED;
			}
		}

		/// <summary>
		/// Nothing is drawn for a blank style, a null Graphics or an empty rectangle.
		/// </summary>
		public void DrawShape(Graphics g, Rectangle ContainingRectangle) {
			if (IsBlank || g == null || ContainingRectangle.Width <= 0 || ContainingRectangle.Height <= 0) return;

			Rectangle r = GetShapeRectangle(ContainingRectangle);
			using (Brush b = Style.GetBrush(r, Color)) {
				g.FillRectangle(b, r);
			}
			if (IsFramed) {
				using (Pen p = new Pen(Color)) {
					g.DrawRectangle(p, r.X, r.Y, Math.Max(0, r.Width - 1), Math.Max(0, r.Height - 1));
				}
			}
		}

		#region Manual storage code
		/// <summary>
		/// Writes the type name, then tag/value pairs, then ENDLIST, in the same framing as
		/// GanttEndStyleItem.
		/// </summary>
		public void Store(ArrayList AL) {
			AL.Add(this.GetType().ToString());
			AL.Add(StoreEnumerations.SHAPE);
			AL.Add(Enum.GetName(typeof(GanttMiddleShape), this.Shape));
			AL.Add(StoreEnumerations.STYLE);
			Style.StoreBrushStyleItem(AL);
			AL.Add(StoreEnumerations.COLOR);
			AL.Add(this.Color.Name);
			AL.Add(StoreEnumerations.ENDLIST);
		}

		public int Restore(ArrayList AL, int index) {
			int i = index;

			if (AL[i++].ToString() != this.GetType().ToString())
				return index;

			bool done = false;
			while (!done) switch ((StoreEnumerations)AL[i++]) {
				case StoreEnumerations.SHAPE:
					this.Shape = (GanttMiddleShape)Enum.Parse(typeof(GanttMiddleShape), (string)AL[i++], true);
					break;
				case StoreEnumerations.STYLE:
					i = this.Style.RestoreBrushStyle(AL, i);
					break;
				case StoreEnumerations.COLOR:
					string colorName = (string)AL[i++];
					Color c = System.Drawing.Color.FromName(colorName);
					int argb;
					if (!c.IsKnownColor && int.TryParse(colorName, System.Globalization.NumberStyles.HexNumber, null, out argb))
						c = System.Drawing.Color.FromArgb(argb);
					this.Color = c;
					break;
				case StoreEnumerations.ENDLIST:
					done = true;
					break;
			}

			return i;
		}
		#endregion
	}
}
