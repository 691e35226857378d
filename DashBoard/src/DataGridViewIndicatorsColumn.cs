/*
 * Supplies grid columns for showing a per-task indicator image, and turns a custom-field graphical
 * indicator's result for a task into that image. DataGridViewColumnPlus gives every column its own
 * DataGridViewColumnHeaderCellPlus header and keeps clones from sharing one header object.
 * DataGridViewIndicatorsColumn builds on it with an indicator cell template and a header image
 * that it sets again on every clone. CustomFieldGraphicIndicators evaluates its indicator against
 * the task's mpxj task. It reads the returned integer as a position in GRAPHICTYPE and maps that
 * to a bundled image resource wrapped in a GraphicalIndicatorsItem.
 */
using System;
using net.sf.mpxj;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Security.Permissions;
using ObraRo;

namespace DashBoard
{
    /// <summary>
    /// Base column whose constructors always install a DataGridViewColumnHeaderCellPlus header, so
    /// derived code can cast HeaderCell to that type to reach HeaderImage.
    /// </summary>
    public class DataGridViewColumnPlus : DataGridViewColumn
    {
        public DataGridViewColumnPlus()
        {
            // Replaces the default header cell. The explicit casts of HeaderCell further down
            // would throw InvalidCastException if this assignment were missing.
            HeaderCell = new DataGridViewColumnHeaderCellPlus();
        }

        public DataGridViewColumnPlus(DataGridViewCell template)
            : base(template)
        {
            // Same header replacement for the template constructor; base(template) runs first, so
            // the default header it made is discarded here.
            HeaderCell = new DataGridViewColumnHeaderCellPlus();
        }

        /// <summary>
        /// Each copy gets a header cell of its own; Mono's column clone would share it, and with
        /// it the filter, between every grid made from one template.
        /// </summary>
        public override object Clone()
        {
            DataGridViewColumnPlus column = (DataGridViewColumnPlus)base.Clone();
            // Reference comparison: a new header is built only when the copy still points at this
            // column's own header object; if the base clone already produced a separate one, it is
            // kept untouched.
            if (column.HeaderCell == HeaderCell)
            {
                // Only the caption, tooltip and image are carried over by hand; every other
                // property of the new header cell starts at its default.
                DataGridViewColumnHeaderCellPlus header = new DataGridViewColumnHeaderCellPlus();
                header.Value = HeaderCell.Value;
                header.ToolTipText = HeaderCell.ToolTipText;
                header.HeaderImage = ((DataGridViewColumnHeaderCellPlus)HeaderCell).HeaderImage;
                column.HeaderCell = header;
            }
            return column;
        }
    }

    /// <summary>
    /// Column whose cells are DataGridViewIndicatorsCell and whose header always carries the
    /// indicators image resource.
    /// </summary>
    public class DataGridViewIndicatorsColumn : DataGridViewColumnPlus
    {
        /// <summary>
        /// base(template) has already installed the DataGridViewColumnHeaderCellPlus header by the
        /// time the image is set, which is why the cast here holds.
        /// </summary>
        public DataGridViewIndicatorsColumn()
            : base(new DataGridViewIndicatorsCell())
        {
            ((DataGridViewColumnHeaderCellPlus)HeaderCell).HeaderImage = Properties.Resources.indicators;
        }

        /// <summary>
        /// Lets callers supply their own template; the header image is set the same way as in the
        /// parameterless constructor.
        /// </summary>
        public DataGridViewIndicatorsColumn(DataGridViewCell template) : base(template) 
        {
            ((DataGridViewColumnHeaderCellPlus)HeaderCell).HeaderImage = Properties.Resources.indicators;
        }

        /// <summary>
        /// Overridden only to check assignments; the getter hands back the base value unchanged. A
        /// null value skips the check and is passed on to the base setter.
        /// </summary>
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // Ensure that the cell used for the template is a DataGridViewIndicatorsCell.
                if (value != null
                    && !value.GetType().IsAssignableFrom(typeof(DataGridViewIndicatorsCell)))
                {
                    throw new InvalidCastException("Must be a DataGridViewIndicatorsCell");
                }
                base.CellTemplate = value;
            }
        }

        /// <summary>
        /// For AllCells sizing with fixed row heights it reports the current Width instead of
        /// measuring the cells, so that mode leaves the column as wide as it is. Example: Width 30,
        /// AllCells, fixedHeight true gives 30. Any other mode, or AllCells with variable heights,
        /// uses the base measurement.
        /// </summary>
        public override int GetPreferredWidth(DataGridViewAutoSizeColumnMode autoSizeColumnMode, bool fixedHeight)
        {
            if (autoSizeColumnMode == DataGridViewAutoSizeColumnMode.AllCells)
            {
                if (fixedHeight)
                {
                    return Width;
                }
            }
            return base.GetPreferredWidth(autoSizeColumnMode, fixedHeight);
        }

        /// <summary>
        /// DataGridViewColumnPlus.Clone runs first and may give the copy a newly built header. The
        /// image is then set on whichever header the copy ends up with, so the copy shows the
        /// indicators image in either case.
        /// </summary>
        public override object Clone()
        {
            DataGridViewIndicatorsColumn d =(DataGridViewIndicatorsColumn)base.Clone();
            ((DataGridViewColumnHeaderCellPlus)d.HeaderCell).HeaderImage = Properties.Resources.indicators;
            return d;
        }

    }

    /// <summary>
    /// Holds one graphical-indicator definition in a public field that GetGraphic reads on every
    /// call; the field can be replaced at any time.
    /// </summary>
    public class CustomFieldGraphicIndicators
    {
        /// <summary>
        /// Order is meaningful: the integer from GraphicalIndicator.evaluate is cast straight to
        /// this enum, so each member's position is its code. NONE is 0, the stoplights are 1 to 13,
        /// FLAG_GREEN is 14, and GREY_LINE is 65. Inserting or reordering members shifts the image
        /// chosen for every later code.
        /// </summary>
        public enum GRAPHICTYPE
        {
            NONE,
            STOPLIGHT_GREEN,
            STOPLIGHT_YELLOW,
            STOPLIGHT_RED,
            STOPLIGHT_BLACK,
            STOPLIGHT_WHITE,
            STOPLIGHT_LIGHTBLUE,
            STOPLIGHT_DARKGREEN,
            STOPLIGHT_BLUE,
            STOPLIGHT_PINK,
            STOPLIGHT_PURPLE,
            STOPLIGHT_BROWN,
            STOPLIGHT_DARKGRAY,
            STOPLIGHT_GRAY,
            FLAG_GREEN,
            FLAG_YELLOW,
            FLAG_RED,
            FLAG_WHITE,
            FLAG_LIGHTBLUE,
            FLAG_BLUE,
            FLAG_PINK,
            FLAG_GRAY,
            SQUARE_GREEN,
            SQUARE_YELLOW,
            SQUARE_RED,
            SQUARE_BLACK,
            SQUARE_WHITE,
            PLUS_GREEN,
            PLUS_YELLOW,
            PLUS_RED,
            PLUS_BLACK,
            PLUS_WHITE,
            MINUS_GREEN,
            MINUS_YELLOW,
            MINUS_RED,
            MINUS_BLACK,
            MINUS_WHITE,
            DIAMOND_GREEN,
            DIAMOND_YELLOW,
            DIAMOND_RED,
            ARROW_LEFT,
            ARROW_RIGHT,
            ARROW_LEFTRIGHT,
            ARROW_UP,
            ARROW_DOWN,
            CIRCLE_FULL,
            CIRCLE_TOP,
            CIRCLE_RIGHT,
            CIRCLE_BOTTOM,
            CIRCLE_LEFT,
            CIRCLE_DONUT,
            CIRCLE_EMPTY,
            LIGHTBULB_OFF,
            LIGHTBULB_ON,
            CHECK,
            CROSS,
            QUESTIONMARK,
            CLOCK,
            PIN,
            FACE_SMILEY_GREEN,
            FACE_SMILEY_YELLOW,
            FACE_NORMAL_GREEN,
            FACE_NORMAL_YELLOW,
            FACE_SAD_YELLOW,
            FACE_SAD_RED,
            GREY_LINE,
        }

        /// <summary>
        /// While this is null, GetGraphic returns null for every task.
        /// </summary>
        public GraphicalIndicator GraphicalIndicator;

        //**********************************************************************
        /// <summary>
        /// Get the graphic related to the task.
        /// </summary>
        /// <param name="task">Task</param>
        /// <returns>icon</returns>
        //**********************************************************************
        public GraphicalIndicatorsItem GetGraphic(DMPTask task)
        {
            // The indicator must exist and have display switched on, and the task must wrap an
            // mpxj task. Otherwise null comes back before evaluate is ever called.
            if (GraphicalIndicator == null
                || task == null 
                || task.mpxjTask == null 
                || !GraphicalIndicator.getDisplayGraphicalIndicators())
            {
                return null;
            }

            // Any exception from evaluate or from loading a resource image is logged and turned
            // into a null result instead of reaching the caller.
            try
            {
                int i = GraphicalIndicator.evaluate(task.mpxjTask);
                // A result of -1 from evaluate gives null, the same as the guard cases above.
                if (i == -1)
                {
                    return null;
                }

                // Worked examples: i = 40 selects ARROW_LEFT and the arrow_left image; i = 54
                // selects CHECK and the completed image. Every enum member has a case, so only
                // integers outside 0 to 65, apart from -1 handled above, fall through to the null
                // at the end.
                switch ((GRAPHICTYPE)i)
                {
                    // NONE gives a non-null item built without an image, as opposed to the null
                    // returned on the other paths.
                    case GRAPHICTYPE.NONE:
                        {
                            return new GraphicalIndicatorsItem();
                        }

                    case GRAPHICTYPE.ARROW_DOWN:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.arrow_down);
                        }

                    case GRAPHICTYPE.ARROW_LEFT:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.arrow_left);
                        }

                    case GRAPHICTYPE.ARROW_RIGHT:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.arrow_right);
                        }

                    case GRAPHICTYPE.ARROW_UP:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.arrow_up);
                        }

                    case GRAPHICTYPE.ARROW_LEFTRIGHT:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.arrow_leftright);
                        }

                    case GRAPHICTYPE.CHECK:
                        {
                            // Resource names do not always match member names. CHECK uses the
                            // completed image and CROSS uses cross_red.
                            return new GraphicalIndicatorsItem(Properties.Resources.completed);
                        }

                    case GRAPHICTYPE.CIRCLE_BOTTOM:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.circle_bottom);
                        }

                    case GRAPHICTYPE.CIRCLE_DONUT:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.circle_donut);
                        }

                    case GRAPHICTYPE.CIRCLE_EMPTY:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.circle_empty);
                        }

                    case GRAPHICTYPE.CIRCLE_FULL:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.circle_full);
                        }

                    case GRAPHICTYPE.CIRCLE_LEFT:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.circle_left);
                        }

                    case GRAPHICTYPE.CIRCLE_RIGHT:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.circle_right);
                        }

                    case GRAPHICTYPE.CIRCLE_TOP:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.circle_top);
                        }

                    case GRAPHICTYPE.CLOCK:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.clock);
                        }

                    case GRAPHICTYPE.CROSS:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.cross_red);
                        }

                    case GRAPHICTYPE.DIAMOND_GREEN:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.diamond_green);
                        }

                    case GRAPHICTYPE.DIAMOND_RED:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.diamond_red);
                        }

                    case GRAPHICTYPE.DIAMOND_YELLOW:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.diamond_yellow);
                        }

                    // Neutral faces use the face_* images, sad faces the sad_* images and smileys
                    // the smiley_* images.
                    case GRAPHICTYPE.FACE_NORMAL_GREEN:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.face_green);
                        }

                    case GRAPHICTYPE.FACE_NORMAL_YELLOW:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.face_yellow);
                        }

                    case GRAPHICTYPE.FACE_SAD_RED:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.sad_red);
                        }

                    case GRAPHICTYPE.FACE_SAD_YELLOW:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.sad_yellow);
                        }

                    case GRAPHICTYPE.FACE_SMILEY_GREEN:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.smiley_green);
                        }

                    case GRAPHICTYPE.FACE_SMILEY_YELLOW:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.smiley_yellow);
                        }

                    case GRAPHICTYPE.FLAG_BLUE:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.flag_blue);
                        }

                    case GRAPHICTYPE.FLAG_GRAY:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.flag_gray);
                        }

                    case GRAPHICTYPE.FLAG_GREEN:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.flag_green);
                        }

                    case GRAPHICTYPE.FLAG_LIGHTBLUE:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.flag_lightblue);
                        }

                    case GRAPHICTYPE.FLAG_PINK:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.flag_pink);
                        }

                    case GRAPHICTYPE.FLAG_RED:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.flag_red);
                        }

                    case GRAPHICTYPE.FLAG_WHITE:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.flag_white);
                        }

                    case GRAPHICTYPE.FLAG_YELLOW:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.flag_yellow);
                        }

                    // LIGHTBULB_OFF maps to the plain lightbulb image and LIGHTBULB_ON to the
                    // yellow one.
                    case GRAPHICTYPE.LIGHTBULB_OFF:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.lightbulb);
                        }

                    case GRAPHICTYPE.LIGHTBULB_ON:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.lightbulb_yellow);
                        }

                    case GRAPHICTYPE.MINUS_BLACK:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.minus_black);
                        }

                    case GRAPHICTYPE.MINUS_GREEN:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.minus_green);
                        }

                    case GRAPHICTYPE.MINUS_RED:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.minus_red);
                        }

                    case GRAPHICTYPE.MINUS_WHITE:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.minus_white);
                        }

                    case GRAPHICTYPE.MINUS_YELLOW:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.minus_yellow);
                        }

                    case GRAPHICTYPE.PIN:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.pin);
                        }

                    case GRAPHICTYPE.PLUS_BLACK:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.plus_black);
                        }

                    case GRAPHICTYPE.PLUS_GREEN:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.plus_green);
                        }

                    case GRAPHICTYPE.PLUS_RED:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.plus_red);
                        }

                    case GRAPHICTYPE.PLUS_WHITE:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.plus_white);
                        }

                    case GRAPHICTYPE.PLUS_YELLOW:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.plus_yellow);
                        }

                    case GRAPHICTYPE.QUESTIONMARK:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.questionmark);
                        }

                    case GRAPHICTYPE.SQUARE_BLACK:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.square_black);
                        }

                    case GRAPHICTYPE.SQUARE_GREEN:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.square_green);
                        }

                    case GRAPHICTYPE.SQUARE_RED:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.square_red);
                        }

                    case GRAPHICTYPE.SQUARE_WHITE:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.square_white);
                        }

                    case GRAPHICTYPE.SQUARE_YELLOW:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.square_yellow);
                        }

                    case GRAPHICTYPE.STOPLIGHT_BLACK:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.stoplight_black);
                        }

                    case GRAPHICTYPE.STOPLIGHT_BLUE:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.stoplight_blue);
                        }

                    case GRAPHICTYPE.STOPLIGHT_BROWN:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.stoplight_brown);
                        }

                    case GRAPHICTYPE.STOPLIGHT_DARKGRAY:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.stoplight_darkgray);
                        }

                    case GRAPHICTYPE.STOPLIGHT_DARKGREEN:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.stoplight_darkgreen);
                        }

                    case GRAPHICTYPE.STOPLIGHT_GRAY:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.stoplight_gray);
                        }

                    case GRAPHICTYPE.STOPLIGHT_GREEN:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.stoplight_green);
                        }

                    case GRAPHICTYPE.STOPLIGHT_LIGHTBLUE:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.stoplight_lightblue);
                        }

                    case GRAPHICTYPE.STOPLIGHT_PINK:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.stoplight_pink);
                        }

                    case GRAPHICTYPE.STOPLIGHT_PURPLE:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.stoplight_purple);
                        }

                    case GRAPHICTYPE.STOPLIGHT_RED:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.stoplight_red);
                        }

                    case GRAPHICTYPE.STOPLIGHT_WHITE:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.stoplight_white);
                        }

                    case GRAPHICTYPE.STOPLIGHT_YELLOW:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.stoplight_yellow);
                        }

                    case GRAPHICTYPE.GREY_LINE:
                        {
                            return new GraphicalIndicatorsItem(Properties.Resources.grey_line);
                        }
                }
            }
            catch (Exception exe)
            {
                // The exception is only logged; execution continues to the null return below.
                Logging.Log(exe);
            }
            // Reached after a caught exception or when the integer matches no case.
            return null;
        }
    }
}
