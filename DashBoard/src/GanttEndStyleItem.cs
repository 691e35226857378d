/*
 * Describes one end-cap symbol for a Gantt bar as a shape, a fill type and a color, and draws it
 * or saves and reloads it. DrawShape picks a static point table for the shape, moves it into the
 * target rectangle and fills and outlines it with brushes and pens built from Color and Type. The
 * point tables are shared by all instances and are only read. Store appends a flat, tagged record
 * to an ArrayList, and Restore reads that same layout back, starting at a given index.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DashBoard {
	/// <summary>
	/// This is the endcap symbol styles for milestones and task.
	/// This class contains an enumerated type, the constant ptr array,
	/// and the color to use for the borders.
	/// </summary>
	public class GanttEndStyleItem {
		/// <summary>
		/// Each member selects one branch in DrawShape, and BLANK draws nothing. Store writes the
		/// member name and Restore parses it back, so renaming a member breaks records that are
		/// already stored.
		/// </summary>
		public enum GanttEndShape {
			BLANK,
			SQUARE_ARROW_UP,
			SQUARE_ARROW_DOWN,
			DIAMOND,
			CIRCLE_DIAMOND_CENTER,
			TRIANGLE_UP,
			TRIANGLE_DOWN,
			TRIANGLE_RIGHT,
			TRIANGLE_LEFT,
			TRIANGLE_UP_IN_CIRCLE,
			TRIANGLE_DOWN_IN_CIRCLE,
			ARROW_UP,
			ARROW_DOWN,
			ARROW_UP_IN_CIRCLE,
			ARROW_DOWN_IN_CIRCLE,
			SMALL_SQUARE_ARROW_DOWN,
			SMALL_SQUARE_ARROW_UP,
			NARROW_RECTANGLE,
			SQUARE,
			CIRCLE,
			STAR,
			LEFTBRACKET,
			RIGHTBRACKET,
			LEFTGRADIENT,
			RIGHTGRADIENT
		}

		/// <summary>
		/// DASHED gives a dashed outline pen. SOLID gets a gradient or solid fill in DrawShape, and
		/// every other type is filled white.
		/// </summary>
		public enum GanttEndType { 
			[Description("Dashed")]
			DASHED,
			[Description("Framed")]
			FRAMED,
			[Description("Solid")]
			SOLID
		}
			 
		/// <summary>
		/// These tags are stored boxed in the ArrayList between the values. Restore casts each tag
		/// back and stops at ENDLIST. A tag with no matching case is read and dropped without
		/// consuming a value.
		/// </summary>
		private enum StoreEnumerations {
			SHAPE,
			TYPE,
			COLOR,
			ENDLIST = 1000
		}

		/// <summary>
		/// The size variables of the square. Not to be accessed by code.
		/// Make things easy and hardcode these things.
		/// </summary>
		private const int SymbolSize = 10;

		/// <summary>
		/// Shape starts as BLANK because BLANK is the first enum member and has value 0. An item
		/// built without a shape is therefore blank and DrawShape skips it.
		/// </summary>
		public bool IsBlank { get { return Shape == GanttEndShape.BLANK; } }

		/// <summary>
		/// This member stores the information about the end style.
		/// </summary> 
		public GanttEndShape Shape;
		/// <summary>
		/// Solid or Framed
		/// </summary>
		public GanttEndType Type = GanttEndType.SOLID;

		/// <summary>
		/// Supplies the outline pen color, the solid or gradient fill and the gradient end color.
		/// Store saves it through Color.Name.
		/// </summary>
		public Color Color = Color.Black;
		

		/// <summary>
		/// Leaves the defaults in place: Shape BLANK, Type SOLID, Color Black.
		/// </summary>
		public GanttEndStyleItem(){

		}

		/// <summary>
		/// Copies all three fields, so the new item compares Equal to the source. Passing null
		/// throws when copy.Shape is read.
		/// </summary>
		public GanttEndStyleItem( GanttEndStyleItem copy ) {
			this.Shape = copy.Shape;
			this.Type = copy.Type;
			this.Color = copy.Color;
		}

		/// <summary>
		/// Only the shape is given, giving all the other attributes
		/// their default values.
		/// </summary>
		public GanttEndStyleItem(GanttEndShape shape){
			Shape = shape;
		}

		/// <summary>
		/// Chains to the shape constructor, so Color keeps its Black default.
		/// </summary>
		public GanttEndStyleItem(GanttEndShape shape, GanttEndType type) : this( shape ) {
			Type = type;
		}

		/// <summary>
		/// Chains to the shape constructor, so Type keeps its SOLID default.
		/// </summary>
		public GanttEndStyleItem(GanttEndShape shape, Color color) : this( shape ) {
			Color = color;
		}

		public GanttEndStyleItem(GanttEndShape shape, GanttEndType type, Color color ) : this( shape ) {
			Type = type;
			Color = color;
		}

		/// <summary>
		/// Two items are equal when shape, type and color all match. Color equality also compares
		/// name state, so Color.Red and FromArgb(255,0,0) differ. Any other kind of object falls
		/// back to reference equality.
		/// </summary>
		public override bool Equals( object obj ) {
			if ( obj is GanttEndStyleItem ) {
				GanttEndStyleItem g = (GanttEndStyleItem)obj;
				return ( this.Shape == g.Shape ) && ( this.Type == g.Type ) && ( this.Color == g.Color );
			}
			else return base.Equals( obj );
		}
		public override int GetHashCode() {
			return base.GetHashCode();
		}
 
		/// <summary>
		/// Builds a new SolidBrush on every read, and the caller must dispose it. DrawShape
		/// disposes it in its finally block.
		/// </summary>
		private Brush Brush { get { return new SolidBrush( Color ); } }
		
		/// <summary>
		/// Builds a new pen on every read and makes it dashed only for DASHED. Both callers in
		/// DrawShape wrap it in using.
		/// </summary>
		private Pen Pen {
			get {
				Pen p = new Pen(Color);
				if (Type == GanttEndType.DASHED){
					p.DashStyle = DashStyle.Dash;
				}
				return p;
			}
		}

	    #region calculated members from ptrs and Shape enum //////////////////////

		//
		//  These ptrs are for actually drawing the symbol styles
		//  for the start and end of bars.
		//
		private static PointF[] diamond = {  new PointF(0,5),
												 new PointF(5,0), 
												 new PointF(10,5),
												 new PointF(5,10),
												 new PointF(0,5)};
		
		/// SIMPLE PTRS ////////////////////////////////////////////////////
		private static PointF[] diamond_circle = { new PointF(2,5),
												 new PointF(5,2), 
												 new PointF(8,5),
												 new PointF(5,8),
												 new PointF(2,5)};
		
		/// <summary>
		/// Like the other tables, these points lie in a 0..SymbolSize box that DrawShape
		/// translates. The first point is repeated to close the outline.
		/// </summary>
		private static PointF[] square = { 
												new PointF(2,2),
												new PointF(8,2),
												new PointF(8,8),
												new PointF(2,8),
												new PointF(2,2)
											};
		
		private static PointF[] narrow_square = {
												new PointF(3,0),
												new PointF(7,0),
												new PointF(7,10),
												new PointF(3,10),
												new PointF(3,0)
											};
		
		/// <summary>
		/// Its base sits at y 11, one unit below the 10-unit box the other tables use.
		/// </summary>
		private static PointF[] small_square_arrow_up = {new PointF(2,11),
														new PointF(2,7), 
														new PointF(5,4),
														new PointF(8,7),
														new PointF(8,11),
														new PointF(2,11)};
		
		private static PointF[] small_square_arrow_down = { new PointF(2,0),
														new PointF(8,0), 
														new PointF(8,4),
														new PointF(5,7),
														new PointF(2,4),
														new PointF(2,0)};
		
		private static PointF[] square_arrow_up = {new PointF(0,10),
													  new PointF(0,5), 
													  new PointF(5,0),
													  new PointF(10,5),
												      new PointF(10,10),
													  new PointF(0,10)};
												 
		private static PointF[] square_arrow_down = { new PointF(0,0),
													new PointF(10,0), 
													new PointF(10,5),
													new PointF(5,10),
													new PointF(0,5),
													new PointF(0,0)};
												 
		private static PointF[] triangle_arrow_up = { new PointF(5,0),
												  new PointF(10,10), 
												  new PointF(0,10), new PointF(5,0) };
		
		private static PointF[] triangle_arrow_down = { new PointF(0,0),
													  new PointF(10,0), 
													  new PointF(5,10), new PointF(0,0) };

		private static PointF[] triangle_arrow_right = { new PointF(0,0),
													  new PointF(10,5), 
													  new PointF(0,10), new PointF(0,0) };
		
		private static PointF[] triangle_arrow_left = { new PointF(0,5),
													  new PointF(10,0), 
													  new PointF(10,10), new PointF(0,5) };
													  
		
		/// <summary>
		/// These points are inset to about 1..9, so the triangle fits inside the white circle
		/// DrawShape draws for the IN_CIRCLE shapes.
		/// </summary>
		private static PointF[] triangle_circle_up = {  new PointF(5,1),
													  new PointF(8,8), 
													  new PointF(2,8), new PointF(5,1) };

		private static PointF[] triangle_circle_down = { new PointF(2,3),
													   new PointF(8,3), 
													   new PointF(5,9), new PointF(2,3) };
		
		private static PointF[] arrow_up = { new PointF(5,0),
											   new PointF(10,5), 
											   new PointF(7,5),
											   new PointF(7,10),
											   new PointF(3,10),
											   new PointF(3,5),
											   new PointF(0,5), new PointF(5,0)};
		
		private static PointF[] arrow_down = { new PointF(3,0),
											   new PointF(7,0), 
											   new PointF(7,5),
											   new PointF(10,5),
											   new PointF(5,10),
											   new PointF(0,5), 
											   new PointF(3,5), new PointF(3,0)};

		private static PointF[] arrow_circle_up = { new PointF(5,2),
													  new PointF(8,5), 
													  new PointF(6,5),
													  new PointF(6,8),
													  new PointF(4,8),
													  new PointF(4,5),
													  new PointF(2,5), new PointF(5,2)};
		
		private static PointF[] arrow_circle_down = { new PointF(4,2),
													  new PointF(6,2), 
													  new PointF(6,5),
													  new PointF(8,5),
													  new PointF(5,8),
													  new PointF(2,5), 
													  new PointF(4,5), new PointF(4,2)};

		/// <summary>
		/// Ten distinct points alternate between outer tips and inner corners, and the first point
		/// is repeated to close the star.
		/// </summary>
		private static PointF[] star = {new PointF(5, 0), new PointF(7,3), 
										new PointF(10,3), new PointF(7, 5), 
										new PointF(10, 10), new PointF(5,7), 
										new PointF(0, 10), new PointF(3, 5), 
										new PointF(0,3), new PointF(3,3), new PointF(5,0) };

		/// <summary>
		/// AddPolygon closes the outline from (0,10) back to (0,0), which forms the bracket's outer
		/// edge. right_bracket mirrors it about x 5.
		/// </summary>
		private static PointF[] left_bracket = { new PointF(0,0),
												 new PointF(6,0),new PointF(6,3),
												 new PointF(3,3), new PointF(3,8),
												 new PointF(6,8), new PointF(6, 10),
												 new PointF(0,10)};

		private static PointF[] right_bracket = { new PointF(10,0), 
  												  new PointF(4,0),new PointF(4,3),
												  new PointF(7,3), new PointF(7,8),
												  new PointF(4,8), new PointF(4, 10),
												  new PointF(10,10)};

		///////////////////////////////////////////////////////////////////

		/// Since the shapes are different sizes and are drawn relative to their
		/// center, so the top and bottom of their bounding rectangle are different
		/// depending on the shape.
		public int GetOffsetX() {
			// Gives 5, half of SymbolSize, for the symbols listed first. The horizontal triangles,
			// brackets and gradients give 0, and so does BLANK through the default branch.
			switch (Shape) {
				case GanttEndShape.SQUARE_ARROW_UP:
				case GanttEndShape.SQUARE_ARROW_DOWN:
				case GanttEndShape.DIAMOND:
				case GanttEndShape.CIRCLE_DIAMOND_CENTER:
				case GanttEndShape.TRIANGLE_UP:
				case GanttEndShape.TRIANGLE_DOWN:
				case GanttEndShape.TRIANGLE_UP_IN_CIRCLE:
				case GanttEndShape.TRIANGLE_DOWN_IN_CIRCLE:
 				case GanttEndShape.ARROW_UP:
				case GanttEndShape.ARROW_DOWN:
				case GanttEndShape.ARROW_UP_IN_CIRCLE:
				case GanttEndShape.ARROW_DOWN_IN_CIRCLE:
				case GanttEndShape.SMALL_SQUARE_ARROW_DOWN:
				case GanttEndShape.SMALL_SQUARE_ARROW_UP:
				case GanttEndShape.NARROW_RECTANGLE:
				case GanttEndShape.SQUARE:
				case GanttEndShape.CIRCLE:
				case GanttEndShape.STAR:
					return 5;
				case GanttEndShape.TRIANGLE_RIGHT:
				case GanttEndShape.TRIANGLE_LEFT:
					return 0;
				case GanttEndShape.LEFTBRACKET:
				case GanttEndShape.RIGHTBRACKET:
				case GanttEndShape.LEFTGRADIENT:
				case GanttEndShape.RIGHTGRADIENT:
					return 0;
				default:
					return 0;
			}
		
			
		}

		
		/// <summary>
		/// Only the left and right triangles report a full SymbolSize (10). Every other shape
		/// reports 0.
		/// </summary>
		public int GetMiddleOffsetX() {
			switch (Shape) {
				case GanttEndShape.TRIANGLE_RIGHT:
				case GanttEndShape.TRIANGLE_LEFT:
					return SymbolSize;
				default:
					return 0;
			}
		
			
		}
		#endregion

		public void DrawShape( Graphics g, Rectangle ContainingRectangle, bool CenterHorizontally, bool CenterVertically ) {
			// Blank items and a null Graphics draw nothing and leave the smoothing mode untouched.
			if ( IsBlank || g == null ) return;

			Matrix m = new Matrix();
			float y = ContainingRectangle.Y;
			float x = ContainingRectangle.X;
			
			// Right minus Left is the width, so a 30-wide rectangle gives (30-10)/2 = 10. The
			// division is integer, so a 15-wide rectangle gives 2. A rectangle narrower than 10
			// gives a negative offset, for example -2 for width 6.
			if (CenterHorizontally) {
				x += (ContainingRectangle.Right - ContainingRectangle.Left - SymbolSize)/2;
			}
			if (CenterVertically) {
				y += (ContainingRectangle.Bottom - ContainingRectangle.Top - SymbolSize)/2;
			}
		

			// The translation is applied to the paths, not to the Graphics, so the caller's
			// transform stays as it was.
			m.Translate(x,y);

			GraphicsPath gp = new GraphicsPath();

			// Saved here so it can be restored after the circle backdrop switches to
			// anti-aliasing, and again at the end.
			SmoothingMode s = g.SmoothingMode;
			// endCircle asks for a white circle behind the shape. notCircle is cleared only for
			// the gradients, which then get no outline.
			bool endCircle = false;
			bool notCircle = true;
			
			switch ( Shape ) {
				case GanttEndShape.SQUARE_ARROW_UP:
					gp.AddPolygon( square_arrow_up );
					break;
				case GanttEndShape.SQUARE_ARROW_DOWN:
					gp.AddPolygon( square_arrow_down );
					break;
				case GanttEndShape.DIAMOND:
					gp.AddPolygon( diamond );
					break;
				case GanttEndShape.CIRCLE_DIAMOND_CENTER:
					gp.AddPolygon( diamond_circle );
					endCircle = true;
					break;
				case GanttEndShape.TRIANGLE_UP:
					gp.AddPolygon( triangle_arrow_up );
					break;
				case GanttEndShape.TRIANGLE_DOWN:
					gp.AddPolygon( triangle_arrow_down );
					break;
				case GanttEndShape.TRIANGLE_RIGHT:
					gp.AddPolygon( triangle_arrow_right );
					break;
				case GanttEndShape.TRIANGLE_LEFT:
					gp.AddPolygon( triangle_arrow_left );
					break;
				case GanttEndShape.TRIANGLE_UP_IN_CIRCLE:
					gp.AddPolygon( triangle_circle_up );
					endCircle = true;
					break;
				case GanttEndShape.TRIANGLE_DOWN_IN_CIRCLE:
					gp.AddPolygon( triangle_circle_down );
					endCircle = true;
					break;
				case GanttEndShape.ARROW_UP:
					gp.AddPolygon( arrow_up );
					break;
				case GanttEndShape.ARROW_DOWN:
					gp.AddPolygon( arrow_down );
					break;
				case GanttEndShape.ARROW_UP_IN_CIRCLE:
					gp.AddPolygon( arrow_circle_up );
					endCircle = true;
					break;
				case GanttEndShape.ARROW_DOWN_IN_CIRCLE:
					gp.AddPolygon( arrow_circle_down );
					endCircle = true;
					break;
				case GanttEndShape.SMALL_SQUARE_ARROW_DOWN:
					gp.AddPolygon( small_square_arrow_down );
					break;
				case GanttEndShape.SMALL_SQUARE_ARROW_UP:
					gp.AddPolygon( small_square_arrow_up );
					break;

				case GanttEndShape.NARROW_RECTANGLE:
					gp.AddPolygon( narrow_square );
					break;
				case GanttEndShape.SQUARE:
					gp.AddPolygon( square);
					break;
				case GanttEndShape.CIRCLE:
					// The CIRCLE path is the same ellipse as the backdrop, so its outline is drawn
					// twice.
					gp.AddEllipse( new RectangleF ( 0, 0, SymbolSize, SymbolSize ) );
					endCircle = true;
					break;
				case GanttEndShape.STAR:
					gp.AddPolygon( star );
					break;
				case GanttEndShape.LEFTBRACKET:
					gp.AddPolygon( left_bracket );
					break;
				case GanttEndShape.RIGHTBRACKET:
					gp.AddPolygon( right_bracket );
					break;
				case GanttEndShape.LEFTGRADIENT:
				case GanttEndShape.RIGHTGRADIENT:
					// The square is 11 units wide, one more than SymbolSize.
					gp.AddRectangle( new RectangleF ( 0, 0, SymbolSize + 1, SymbolSize + 1) );
					notCircle = false;
					break;
			} // switch

			// Moves the 0..10 coordinates into place. For example, with x 10 and y 0 the diamond
			// tip (0,5) lands at (10,5).
			gp.Transform( m);

			// The white filled, outlined circle is drawn before the inner shape so that the shape
			// ends up on top.
			if ( endCircle ) {
				GraphicsPath outerGp = new GraphicsPath();
				try {
					g.SmoothingMode = SmoothingMode.AntiAlias;
					outerGp.AddEllipse( new RectangleF ( 0, 0, SymbolSize, SymbolSize ) );
					outerGp.Transform( m );
					g.FillPath( Brushes.White, outerGp );
					using (Pen p = Pen) {
						g.DrawPath( p, outerGp );
					}
					g.SmoothingMode = s;
				} finally {
					outerGp.Dispose();
				}
			}

			// For the gradient shapes, the brush spans the whole containing rectangle grown by 1
			// on each side, so the symbol only shows part of the fade. Other shapes get a vertical
			// fade from a lightened Color to Color when the rectangle has area, because
			// LinearGradientBrush rejects an empty rectangle. Otherwise they get a plain solid
			// brush.
			if (Type == GanttEndType.SOLID) {
				Brush b = null;
				try {
					Rectangle r = new Rectangle( ContainingRectangle.Location, ContainingRectangle.Size );
					if (Shape == GanttEndShape.LEFTGRADIENT) {
						r.Inflate(1,1);
						b = new LinearGradientBrush(r, Color, Color.White, LinearGradientMode.Horizontal);
					} else if (Shape == GanttEndShape.RIGHTGRADIENT) {
						r.Inflate(1,1);
						b = new LinearGradientBrush(r, Color.White, Color, LinearGradientMode.Horizontal);
					}else	if (r.Height > 0 && r.Width > 0) {
						b = new LinearGradientBrush(r, ControlPaint.Light(this.Color,1.3f), Color, LinearGradientMode.Vertical);
					} else {
						b = this.Brush;
					}
					g.FillPath( b, gp );
				} finally {
					if ( b != null )
						b.Dispose();
				}
			} else {
				// Framed and dashed symbols are filled white, so only the colored outline shows
				// their type.
				g.FillPath( Brushes.White, gp );
			}

			// Drawn after the fill so the outline stays visible on top of it.
			if (notCircle) {
				using (Pen p = Pen) {
					g.DrawPath( p, gp );
				}
			}
			gp.Dispose();
			// Restores the mode that was saved before any change to it.
			g.SmoothingMode = s;

		}

		#region Manual storage code /////////////////////////////////////////////
		/// <summary>
		/// For a STAR, SOLID, Red item this appends 8 entries: the type name, SHAPE, "STAR", TYPE,
		/// "SOLID", COLOR, "Red", ENDLIST. A color that is not named stores its ARGB value as hex
		/// text, which Restore parses.
		/// </summary>
		public void Store( ArrayList AL ) {
			AL.Add( this.GetType().ToString() );
			AL.Add( StoreEnumerations.SHAPE );
			AL.Add( Enum.GetName( typeof( GanttEndShape ), this.Shape ) );
			AL.Add( StoreEnumerations.TYPE );
			AL.Add( Enum.GetName( typeof( GanttEndType ), this.Type ) );
			AL.Add( StoreEnumerations.COLOR );
			AL.Add( this.Color.Name );
			AL.Add( StoreEnumerations.ENDLIST );
		}

		/// <summary>
		/// index must point at the type-name entry. If that name does not match, nothing is read
		/// and index comes back unchanged. Otherwise the returned index is just past ENDLIST, so 8
		/// for the record above when starting at 0. A record with no ENDLIST reads past the end of
		/// the list and throws.
		/// </summary>
		public int Restore( ArrayList AL, int index ) {
			int i = index;

			if ( AL[i++].ToString() != this.GetType().ToString() ) 
				return index;

			bool done = false;
			while ( !done ) switch ((StoreEnumerations)AL[i++] ) {
				case StoreEnumerations.SHAPE:
					// The name is parsed ignoring case. A name that is not a member throws.
					this.Shape = (GanttEndShape) Enum.Parse( typeof( GanttEndShape ), (string) AL[i++], true );
					break;
				case StoreEnumerations.TYPE:
					this.Type = (GanttEndType) Enum.Parse( typeof( GanttEndType ), (string) AL[i++], true );
					break;
				case StoreEnumerations.COLOR:
					string colorName = (string) AL[i++];
					// FromName gives a color that is not a known color for hex text such as
					// "ff123456". The HexNumber parse then turns the 8 digits into a 32-bit ARGB
					// value, which can be negative, and FromArgb uses it. If the parse fails, the
					// unknown named color is kept.
					Color c = System.Drawing.Color.FromName( colorName );
					int argb;
					if ( !c.IsKnownColor && int.TryParse( colorName, System.Globalization.NumberStyles.HexNumber, null, out argb ) )
						c = System.Drawing.Color.FromArgb( argb );
					this.Color = c;
					break;
				case StoreEnumerations.ENDLIST:
					done = true;
					break;
			} // switch

			return i;
		}
		#endregion
		
	}
}
