/*
 * Describes how to fill an area and turns that choice into a new GDI+ Brush on request: a hatch
 * pattern over BackColor, a solid fill, or a fill with BackColor only. GetBrush checks IsHatch
 * first, then IsSolid, and otherwise falls back to BackColor, so the flags take priority in that
 * order. StoreBrushStyleItem writes the settings into an ArrayList as a type-name entry, then tag
 * and value pairs, then an end tag. RestoreBrushStyle reads that same layout back from a given
 * index. ProjectBrushes is a shared table of preset styles.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DashBoard
{
    /// <summary>
    /// A brush can be defined as either a solid brush with a solid color, or 
    /// a hatch brush with a solid color and a "hatch style".
    /// With the GetBrush() function the caller gets the right kind of brush object.
    /// </summary>
    public class BrushStyleItem
    {
        /// <summary>
        /// Both GetBrush overloads consult this only when IsHatch is false; with IsHatch and
        /// IsSolid both false the brush fills with BackColor.
        /// </summary>
        public bool IsSolid;
        public bool IsBlank;
        /// <summary>
        /// True by default, so a style built with the parameterless constructor gives a hatch
        /// brush.
        /// </summary>
        public bool IsHatch = true;
        public Color BackColor = Color.White;
        public Color Color = Color.Black;
        public HatchStyle HatchStyle;

        /// <summary>
        /// Each read builds a new brush from the current settings and Color; the caller owns that
        /// brush and should dispose it.
        /// </summary>
        public Brush Brush
        {
            get
            {
                return GetBrush(Color);
            }
        }

        /// <summary>
        /// The color argument replaces Color as the foreground, so one style can be drawn in
        /// several colors; BackColor stays the hatch background.
        /// </summary>
        public Brush GetBrush(Color color)
        {
            if (IsHatch)
            {
                return new HatchBrush(HatchStyle, color, BackColor);
            }
            if (IsSolid)
            {
                return new SolidBrush(color);
            }
            return new SolidBrush(BackColor);
        }

        /// <summary>
        /// Works like GetBrush(Color), but a solid style shades the rectangle with a vertical
        /// gradient from a lightened color at the top to the given color at the bottom.
        /// </summary>
        public Brush GetBrush(Rectangle rect, Color color)
        {
            if (IsHatch)
            {
                return new HatchBrush(HatchStyle, color, BackColor);
            }
            if (IsSolid)
            {
                // A rectangle 2 pixels high or less, or of zero width, gets a plain solid brush;
                // for example 10x2 is solid and 10x3 gets the gradient.
                if (rect.Height <= 2 || rect.Width == 0)
                {
                    return new SolidBrush(color);
                }
                else
                {
                    return new LinearGradientBrush(rect, ControlPaint.Light(color, 1.5F), color, LinearGradientMode.Vertical);
                }
            }
            return new SolidBrush(BackColor);
        }

        /// <summary>
        /// Entry 0 sets neither hatch nor solid, so it fills with BackColor. Entry 1 is solid. The
        /// rest are hatch styles in the default black over white.
        /// </summary>
        public static BrushStyleItem[] ProjectBrushes = {
															new BrushStyleItem(false, true, Color.Black),			// Summary Brush, Blank
															new BrushStyleItem(true, false, Color.Black),			// Working Brush, Solid
															new BrushStyleItem(HatchStyle.Percent25),
															new BrushStyleItem(HatchStyle.Percent50),
															new BrushStyleItem(HatchStyle.Percent70),
															new BrushStyleItem(HatchStyle.LightDownwardDiagonal),
															new BrushStyleItem(HatchStyle.LightUpwardDiagonal), 
															new BrushStyleItem(HatchStyle.Percent30),
															new BrushStyleItem(HatchStyle.LightVertical),
															new BrushStyleItem(HatchStyle.LightHorizontal),
															new BrushStyleItem(HatchStyle.SmallGrid)   
														};

        /// <summary>
        /// These tag values are written before each stored field; ENDLIST closes a record so
        /// RestoreBrushStyle knows where to stop reading.
        /// </summary>
        private enum StoreEnumerations
        {
            STYLE = 0,
            COLOR = 1,
            BACKCOLOR = 2,
            STYLE_SOLID = 3,
            STYLE_BLANK = 4,
            STYLE_HATCH = 5,
            ENDLIST = 1000
        };

        public BrushStyleItem()
        {
        }

        /// <summary>
        /// Copies all six settings, so the copy compares equal to the source under Equals.
        /// </summary>
        public BrushStyleItem(BrushStyleItem copy)
        {
            this.IsHatch = copy.IsHatch;
            this.IsSolid = copy.IsSolid;
            this.IsBlank = copy.IsBlank;
            this.HatchStyle = copy.HatchStyle;
            this.Color = copy.Color;
            this.BackColor = copy.BackColor;
        }

        /// <summary>
        /// Color and BackColor keep their defaults here, black on white.
        /// </summary>
        public BrushStyleItem(HatchStyle hatchStyle)
        {
            this.IsHatch = true;
            this.IsSolid = false;
            this.IsBlank = false;
            this.HatchStyle = hatchStyle;
        }
        public BrushStyleItem(HatchStyle hatchStyle, Color color)
            : this(hatchStyle)
        {
            this.Color = color;
        }

        public BrushStyleItem(bool isSolid, bool isBlank)
        {
            this.IsHatch = false;
            this.IsSolid = isSolid;
            this.IsBlank = isBlank;
        }

        public BrushStyleItem(bool isSolid, bool isBlank, Color color)
        {
            this.IsHatch = false;
            this.IsSolid = isSolid;
            this.IsBlank = isBlank;
            this.Color = color;
        }

        /// <summary>
        /// Appends 14 entries: the type name, six tag and value pairs, and ENDLIST. The hatch style
        /// and both colors are stored by name rather than by value.
        /// </summary>
        public void StoreBrushStyleItem(ArrayList AL)
        {
            AL.Add(this.GetType().ToString());
            AL.Add(StoreEnumerations.STYLE);
            AL.Add(Enum.GetName(typeof(HatchStyle), this.HatchStyle));
            AL.Add(StoreEnumerations.COLOR);
            AL.Add(this.Color.Name);
            AL.Add(StoreEnumerations.BACKCOLOR);
            AL.Add(this.BackColor.Name);
            AL.Add(StoreEnumerations.STYLE_HATCH);
            AL.Add(this.IsHatch);
            AL.Add(StoreEnumerations.STYLE_SOLID);
            AL.Add(this.IsSolid);
            AL.Add(StoreEnumerations.STYLE_BLANK);
            AL.Add(this.IsBlank);
            AL.Add(StoreEnumerations.ENDLIST);
        }

        /// <summary>
        /// Expects index to point at the type-name entry written by StoreBrushStyleItem and returns
        /// the index just past ENDLIST, so a record stored at 0 returns 14. If the type name does
        /// not match, index comes back unchanged and no settings are read. Tags may arrive in any
        /// order.
        /// </summary>
        public int RestoreBrushStyle(ArrayList AL, int index)
        {
            int n = index;
            if (AL[n++].ToString() != this.GetType().ToString())
                return index;
            while (true)
            {
                // Tags were stored as boxed enum values and unbox here to their underlying int.
                int x = (int)AL[n++];
                if (x == (int)StoreEnumerations.ENDLIST)
                    break;
                switch (x)
                {
                    case (int)StoreEnumerations.COLOR:
                        this.Color = Color.FromName((string)AL[n++]);
                        break;
                    case (int)StoreEnumerations.BACKCOLOR:
                        this.BackColor = Color.FromName((string)AL[n++]);
                        break;
                    case (int)StoreEnumerations.STYLE:
                        // The name is parsed ignoring case; Enum.Parse throws for a name that is
                        // not a HatchStyle.
                        this.HatchStyle = (HatchStyle)Enum.Parse(typeof(HatchStyle), (string)AL[n++], true);
                        break;
                    case (int)StoreEnumerations.STYLE_HATCH:
                        this.IsHatch = (bool)AL[n++];
                        break;
                    case (int)StoreEnumerations.STYLE_SOLID:
                        this.IsSolid = (bool)AL[n++];
                        break;
                    case (int)StoreEnumerations.STYLE_BLANK:
                        this.IsBlank = (bool)AL[n++];
                        break;
                    default:
                        break;
                }
            }
            return n;
        }

        /// <summary>
        /// Two styles are equal when all six settings match; any object that is not a
        /// BrushStyleItem falls back to the base comparison.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is BrushStyleItem)
            {
                BrushStyleItem other = (BrushStyleItem)obj;
                return (this.HatchStyle == other.HatchStyle &&
                    this.IsHatch == other.IsHatch &&
                    this.IsSolid == other.IsSolid &&
                    this.IsBlank == other.IsBlank &&
                    this.Color == other.Color &&
                    this.BackColor == other.BackColor);
            }
            else
            {
                return base.Equals(obj);
            }
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
