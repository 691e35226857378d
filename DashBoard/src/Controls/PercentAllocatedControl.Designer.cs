using static DashBoard.GanttInterfaceHelperClass;
namespace DashBoard.Controls
{

    partial class PercentAllocatedControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private CalendarHeaderControl calendarHeaderControl1;
        private CalendarHeaderControl calendarHeaderControl2;
        private CalendarHeaderControl calendarHeaderControl3;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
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
            calendarHeaderControl1 = new CalendarHeaderControl();
            calendarHeaderControl2 = new CalendarHeaderControl();
            calendarHeaderControl3 = new CalendarHeaderControl();
            this.SuspendLayout();
            // 
            // calendarHeaderControl1
            // 
            calendarHeaderControl1.Alignment = Alignments.Left;
            calendarHeaderControl1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            calendarHeaderControl1.CausesValidation = false;
            calendarHeaderControl1.EndVisibleDate = new System.DateTime(((long)(0)));
            calendarHeaderControl1.FixedStartDate = new System.DateTime(2008, 8, 21, 0, 0, 0, 0);
            calendarHeaderControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            calendarHeaderControl1.FormatTier = GanttDateTimeFormatter.FORMAT_TIERS.LONG_FORMAT;
            calendarHeaderControl1.Location = new System.Drawing.Point(0, 0);
            calendarHeaderControl1.Margin = new System.Windows.Forms.Padding(0);
            calendarHeaderControl1.Name = "calendarHeaderControl1";
            calendarHeaderControl1.ShowTickLines = true;
            calendarHeaderControl1.Size = new System.Drawing.Size(512, 13);
            calendarHeaderControl1.StartVisibleDate = new System.DateTime(((long)(0)));
            calendarHeaderControl1.TabIndex = 0;
            calendarHeaderControl1.UnitsPerDivider = 1;
            calendarHeaderControl1.Zoom = ZOOMUNIT.YEAR;
            // 
            // calendarHeaderControl2
            // 
            calendarHeaderControl2.Alignment = Alignments.Left;
            calendarHeaderControl2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            calendarHeaderControl2.CausesValidation = false;
            calendarHeaderControl2.EndVisibleDate = new System.DateTime(((long)(0)));
            calendarHeaderControl2.FixedStartDate = new System.DateTime(2008, 8, 21, 0, 0, 0, 0);
            calendarHeaderControl2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            calendarHeaderControl2.FormatTier = GanttDateTimeFormatter.FORMAT_TIERS.LONG_FORMAT;
            calendarHeaderControl2.Location = new System.Drawing.Point(0, 26);
            calendarHeaderControl2.Margin = new System.Windows.Forms.Padding(0);
            calendarHeaderControl2.Name = "calendarHeaderControl2";
            calendarHeaderControl2.ShowTickLines = true;
            calendarHeaderControl2.Size = new System.Drawing.Size(512, 13);
            calendarHeaderControl2.StartVisibleDate = new System.DateTime(((long)(0)));
            calendarHeaderControl2.TabIndex = 1;
            calendarHeaderControl2.UnitsPerDivider = 1;
            calendarHeaderControl2.Zoom = ZOOMUNIT.YEAR;
            // 
            // calendarHeaderControl3
            // 
            calendarHeaderControl3.Alignment = Alignments.Left;
            calendarHeaderControl3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            calendarHeaderControl3.CausesValidation = false;
            calendarHeaderControl3.EndVisibleDate = new System.DateTime(((long)(0)));
            calendarHeaderControl3.FixedStartDate = new System.DateTime(2008, 8, 21, 0, 0, 0, 0);
            calendarHeaderControl3.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            calendarHeaderControl3.FormatTier = GanttDateTimeFormatter.FORMAT_TIERS.LONG_FORMAT;
            calendarHeaderControl3.Location = new System.Drawing.Point(0, 13);
            calendarHeaderControl3.Margin = new System.Windows.Forms.Padding(0);
            calendarHeaderControl3.Name = "calendarHeaderControl3";
            calendarHeaderControl3.ShowTickLines = true;
            calendarHeaderControl3.Size = new System.Drawing.Size(512, 13);
            calendarHeaderControl3.StartVisibleDate = new System.DateTime(((long)(0)));
            calendarHeaderControl3.TabIndex = 2;
            calendarHeaderControl3.UnitsPerDivider = 1;
            calendarHeaderControl3.Zoom = ZOOMUNIT.YEAR;
            // 
            // PercentAllocatedControl
            // 
            this.Controls.Add(calendarHeaderControl3);
            this.Controls.Add(calendarHeaderControl2);
            this.Controls.Add(calendarHeaderControl1);
            this.Name = "PercentAllocatedControl";
            this.Size = new System.Drawing.Size(512, 300);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
