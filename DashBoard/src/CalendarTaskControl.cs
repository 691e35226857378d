/*
 * Draws one calendar task as a transparent Windows Forms control, either as a filled bar or as
 * text with a line on each side, using a CalendarTaskStyle and the task's field values. OnPaint
 * and Print both go through DoPaint, which reads the shared style, Highlights, the selection flag
 * and the drawStart/drawEnd flags to choose brushes, pens and text. The control paints over its
 * parent instead of clearing its own background, so Refresh also invalidates the parent area
 * beneath it. Highlights set the bar colour and also supply the alarm lines that GetTooltipText
 * adds after the field text.
 */
using System;
using ObraRo;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace DashBoard
{
    #region --- Gantt Task Control - draws the timeline ---
    public class CalendarTaskControl : Control, IPrintable
    {
        #region --- Variables ---
        private const int margin = 2;
        /// <summary>
        /// Starts as a new DMPTask until SetTask or the three-argument constructor replaces it.
        /// </summary>
        private ICalendarTask task = new DMPTask();
        private IContainer components;
        /// <summary>
        /// When non-empty, the first section's HighlightColor fills the bar. Every section is
        /// searched for this task's unique ID to build the tooltip's alarm text. When null, neither
        /// happens.
        /// </summary>
        public List<TaskHighlightSection> Highlights;
        private bool selected;
        /// <summary>
        /// When set, DoPaint passes all text drawing to it instead of Graphics.DrawString, in both
        /// bar and line modes.
        /// </summary>
        public PrintTextOutputter TextOutputter;
        // Not drawn if false.
        private bool drawStart = true;
        // Not drawn if false.
        private bool drawEnd = true;
        /// <summary>
        /// Read on every paint. Replacing it through Style does not repaint, so the change shows at
        /// the next paint.
        /// </summary>
        private CalendarTaskStyle style = new CalendarTaskStyle();
        #endregion

        #region --- Accessor Methods ---

        public CalendarTaskStyle Style
        {
            get { return style; }
            set { this.style = value; }
        }

        /// <summary>
        /// Whether the item is currently selected in the chart display.
        /// </summary>
        public bool Selected
        {
            get { return selected; }
            // Repaints at once, since the selection decides which border DoPaint draws.
            set { selected = value; this.Refresh(); }
        }

        /// <summary>
        /// Task object being displayed.
        /// </summary>
        public ICalendarTask Task
        {
            get { return task; }
        }

        /// <summary>
        /// Replaces the task without repainting, so the new text and colours show only after the
        /// next paint or Refresh.
        /// </summary>
        public void SetTask(ICalendarTask task)
        {
            this.task = task;
        }
        #endregion

        #region --- Construction ---
        public CalendarTaskControl()
        {
            // Opaque, the empty OnPaintBackground and the transparent extended style in
            // CreateParams work together, so the parent's pixels are left under the control
            // instead of being cleared to BackColor. Mono's windows ignore the transparent
            // style, so there the background is painted and the transparent BackColor shows
            // the parent.
            SetStyle(ControlStyles.Opaque, !CommonFunctions.IsRunningMono);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            // Repaints on every resize, since bar and line lengths come from Width.
            SetStyle(ControlStyles.ResizeRedraw, true);
            this.UpdateStyles();

            InitializeComponent();

            // Set after InitializeComponent, which assigns White, so the transparent colour is the
            // one that stays.
            BackColor = Color.Transparent;
        }

        /// <summary>
        /// Chains to the default constructor for styles and size, then stores the task and whether
        /// the start and end edges get a vertical border line.
        /// </summary>
        public CalendarTaskControl(ICalendarTask task, bool drawStart, bool drawEnd) : this()
        {
            this.task = task;
            this.drawStart = drawStart;
            this.drawEnd = drawEnd;
        }
        #endregion

        #region --- Cleanup Routines ---
        /// <summary>
        /// calls dispose for the objects that this user control contains.
        /// </summary>
        /// <param name="disposing">indicates whether we are actually disposing or not</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region --- Component Designer generated code ---
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();

            // calculate the height - it's a constant.  Should probably make this not a constant here.
            this.Size = new Size(60, 12);

            this.BackColor = Color.White;

            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Refreshes the control and the area of the parent beneath it.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            // The control does not clear its own background, so the parent must repaint the area
            // under it. Otherwise old pixels from an earlier bar or selection border would stay
            // visible.
            InvalidateEx();
        }

        #region --- Mouse Event handlers ---
        /// <summary>
        /// Allow clicks to focus this control and thereby directly select tasks, instead of having to go through the dgvTasks first.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            this.Focus();
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            this.Focus();

            try
            {
                // The cast throws for any task that is not a DMPTask; the catch below logs it and
                // no dialog opens.
                DMPTask myTask = (DMPTask)task;
                // Opens a modal dialog that edits this existing task and is disposed once it
                // closes.
                using (EditTaskDialog defTaskWin = new EditTaskDialog(myTask.DMP, myTask, DataManagerProject.TASKCHANGETYPE.CHANGE_TO_TASK, null)) defTaskWin.ShowDialog();
            }
            catch (Exception ex)
            {
                Logging.Log(ex);
            }
        }

        #endregion

        #region --- Overloaded Methods ---
        /// <summary>
        /// Handle the repaint event by not automatically clearing the background (except under
        /// Mono, see the constructor).
        /// </summary>
        /// <param name="pevent"></param>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // do nothing, except under Mono.
            if (CommonFunctions.IsRunningMono) base.OnPaintBackground(pevent);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            this.DoPaint(e.Graphics);
        }

        /// <summary>
        /// Draw graph in the area specified.
        /// </summary>
        /// <param name="g"></param>
        public void DoPaint(Graphics g)
        {
            try
            {
                // NONE draws nothing at all, not even the selection border.
                if (style.Type == CalendarTaskStyle.BarType.NONE)
                {
                    return;
                }

                float left = 0;
                float right = this.Width - 1;
                // Width and height are reduced by one so the edge lines fall on the last pixel
                // inside the control; the default 60 by 12 size gives a 59 by 11 rectangle
                // starting at 0,0.
                RectangleF rc = new RectangleF(left, 0, right - left, this.Height - 1);

                string sDescriptor = GetTaskText();

                Font myFont = this.Font;
                if (style.Font != null)
                {
                    myFont = style.Font;
                }

                if (style.Type == CalendarTaskStyle.BarType.BAR)
                {
                    if (style.Shadow)
                    {
                        RectangleF rcShadow = rc;
                        // The shadow is the full rectangle moved 2 right and 2 down. The bar then
                        // shrinks by 2 so the shadow's right and bottom strips stay visible; 59 by
                        // 11 becomes a 57 by 9 bar.
                        rcShadow.Offset(2, 2);
                        using (Brush b = GetTaskShadowBrush()) g.FillRectangle(b, rcShadow);
                        rc.Height -= 2;
                        rc.Width -= 2;
                    }

                    using (Brush b = GetTaskBrush()) g.FillRectangle(b, rc);

                    using (Brush textcolor = new SolidBrush(GetTaskTextColor()))
                    {
                        if (this.TextOutputter != null) this.TextOutputter.DrawString(g, sDescriptor, myFont, textcolor, rc, style.Format);
                        else g.DrawString(sDescriptor, myFont, textcolor, rc, style.Format);
                    }

                    // Unselected bars get a border in the task pen. Edges whose flag is false stay
                    // open. Selected bars get the hatched border further down instead.
                    if (!this.Selected)
                    {
                        using (Pen p = GetTaskPen())
                        {
                            g.DrawLine(p, rc.Left, rc.Top, rc.Right, rc.Top);
                            g.DrawLine(p, rc.Left, rc.Bottom, rc.Right, rc.Bottom);

                            if (drawStart) g.DrawLine(p, rc.Left, rc.Top, rc.Left, rc.Bottom);

                            if (drawEnd) g.DrawLine(p, rc.Right, rc.Top, rc.Right, rc.Bottom);
                        }
                    }
                }
                else if (style.Type == CalendarTaskStyle.BarType.LINE)
                {
                    SizeF size = g.MeasureString(sDescriptor, myFont);

                    float widthText = size.Width;

                    // The lines fill the space beside the text, split in two. With 100 pixels from
                    // left to right and text 40 wide, each line is (100 - 40 - 2) / 2 = 29 pixels,
                    // drawn inward from each end at half height.
                    float widthLine = ((right - left) - widthText - 2) / 2;

                    using (Brush textcolor = new SolidBrush(GetTaskTextColor()))
                    {
                        if (this.TextOutputter != null) this.TextOutputter.DrawString(g, sDescriptor, myFont, textcolor, rc, style.Format);
                        else g.DrawString(sDescriptor, myFont, textcolor, rc, style.Format);
                    }

                    // When the text is as wide as the space or wider, widthLine is zero or
                    // negative and only the text is drawn.
                    if (widthLine > 0)
                    {
                        using (Pen p = GetTaskPen())
                        {
                            g.DrawLine(p, left, rc.Top + rc.Height / 2, left + widthLine, rc.Top + rc.Height / 2);
                            g.DrawLine(p, right - widthLine, rc.Top + rc.Height / 2, right, rc.Top + rc.Height / 2);
                        }
                    }
                }

                // Drawn in both modes: a 2-pixel, 50% silver and black hatch. Horizontally it runs
                // from left to right, not over rc's narrowed width, so in bar mode it also covers
                // the shadow strip.
                if (this.Selected)
                {
                    using (var p2 = new HatchBrush(HatchStyle.Percent50, Color.Silver, Color.Black))
                    using (Pen p = new Pen(p2, 2.0f))
                    {
                        g.DrawLine(p, left, rc.Top, right, rc.Top);
                        g.DrawLine(p, left, rc.Bottom, right, rc.Bottom);
                        if (drawStart) g.DrawLine(p, left, rc.Top, left, rc.Bottom);
                        if (drawEnd) g.DrawLine(p, right, rc.Top, right, rc.Bottom);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so painting simply stops with whatever was
                // already drawn.
                Logging.Log(ex);
            }
        }

        /// <summary>
        /// Joins the task's value for each entry in style.Fields with ", ". The separator is added
        /// only when the text so far is non-empty, so the values "", "B" give "B" and "A", "" give
        /// "A, ". No fields gives an empty string.
        /// </summary>
        private string GetTaskText()
        {
            string strText = string.Empty;
            foreach (VisibleGanttAttribute att in this.style.Fields)
            {
                if (!string.IsNullOrEmpty(strText))
                {
                    strText += ", ";
                }
                strText += this.task.GetFieldValue(att).ToString();
            }
            return strText;
        }

        private Color GetTaskTextColor()
        {
            // Inverts the text colour when it matches the bar fill: BackColor for a non-solid
            // brush style, Color for a solid one. For example, white text on white becomes black.
            // The three-argument FromArgb makes the result fully opaque.
            if (style.Type == CalendarTaskStyle.BarType.BAR && ((!style.BrushStyle.IsSolid && style.TextColor == style.BrushStyle.BackColor) || (style.BrushStyle.IsSolid && style.TextColor == style.BrushStyle.Color)))
            {
                return Color.FromArgb(255 - style.TextColor.R, 255 - style.TextColor.G, 255 - style.TextColor.B);
            }
            return style.TextColor;
        }


        /// <summary>
        /// Uses the same colour source as the bar fill but ignores Highlights.
        /// </summary>
        private Brush GetTaskShadowBrush()
        {
            if (style.UseLiveProjectColors)
            {
                return new SolidBrush(task.GetTaskColor());
            }
            else
            {
                return new SolidBrush(style.BrushStyle.Color);
            }
        }

        /// <summary>
        /// Precedence is the first highlight section's colour, then the live task colour, then the
        /// style's own brush.
        /// </summary>
        private Brush GetTaskBrush()
        {
            if (Highlights != null && Highlights.Count > 0)
            {
                return new SolidBrush(Highlights[0].HighlightColor);
            }
            else if (style.UseLiveProjectColors)
            {
                return new SolidBrush(task.GetTaskColor());
            }
            return style.BrushStyle.Brush;
        }

        /// <summary>
        /// Live project colours get black outlines; otherwise the outline uses the style's colour.
        /// </summary>
        private Pen GetTaskPen()
        {
            if (style.UseLiveProjectColors)
            {
                return new Pen(Color.Black);
            }
            return new Pen(style.BrushStyle.Color);
        }

        #endregion

        #region --- Private Utility Function ---
        /// <summary>
        /// Avoid partial redrawing on painting
        /// </summary>
        protected void InvalidateEx()
        {
            // Without a parent there is nothing beneath the control to repaint.
            if (Parent == null)
                return;


            // Location is in parent coordinates, so this rectangle is exactly the area under the
            // control. Passing true also invalidates the parent's child controls within it.
            Rectangle rc = new Rectangle(Location, Size);
            Parent.Invalidate(rc, true);
        }

        /// <summary>
        /// Adds the transparent extended window style so the parent shows through beneath the control.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x20;
                return cp;
            }
        }

        /// <summary>
        /// Builds the field text, then a blank line, then the alarm lines. Either part may be
        /// empty, and the blank line appears only when both are present.
        /// </summary>
        public string GetTooltipText()
        {
            string strText = GetTaskText();

            string strAlarm = GetAlarmDescription();
            if (!string.IsNullOrEmpty(strAlarm))
            {
                if (!string.IsNullOrEmpty(strText))
                {
                    strText += Environment.NewLine + Environment.NewLine;
                }

                strText += strAlarm;
            }

            return strText;
        }
        #endregion

        

        /// <summary>
        /// Returns one line for each distinct DescriptiveText among the sections that hold a
        /// full-row highlight for this task's unique ID. A repeated title is reported once, and
        /// null or non-full-row highlights are skipped.
        /// </summary>
        private string GetAlarmDescription()
        {
            if (task == null || Highlights == null) return string.Empty;

            
            List<string> titles = new List<string>();
            string retval = string.Empty;

            foreach (TaskHighlightSection section in Highlights)
            {
                if (section.TaskHighlights.ContainsKey(task.GetUniqueID()) && !titles.Contains(section.DescriptiveText))
                {
                    TaskHighlight h = section.TaskHighlights[task.GetUniqueID()];

                    if (null != h && h.FullRowHighlight)
                    {
                        titles.Add(section.DescriptiveText);

                        if (retval.Length > 0)
                        {
                            retval += Environment.NewLine;
                        }

                        retval += "- Alarm \"" + section.DescriptiveText + "\" triggered.";
                    }
                }
            }

            return retval;
        }

        /// <summary>
        /// Draws the control at its own position on a shared page Graphics. It moves the origin to
        /// Location, narrows the clip to the control's size, and paints. It then undoes the move
        /// and restores the earlier clip, so the caller's Graphics state is unchanged for the next
        /// control.
        /// </summary>
        public void Print(Graphics g)
        {
            Region oldClip = g.Clip;

            //Set the clip to this rectangle
            g.TranslateTransform(Location.X, Location.Y);
            g.SetClip(new RectangleF(0, 0, Size.Width, Size.Height), System.Drawing.Drawing2D.CombineMode.Intersect);
            this.DoPaint(g);
            g.TranslateTransform(-Location.X, -Location.Y);
            g.SetClip(oldClip, System.Drawing.Drawing2D.CombineMode.Replace);
        }
    }
    #endregion
}
