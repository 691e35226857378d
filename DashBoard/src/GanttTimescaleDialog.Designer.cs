using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DashBoard
{
	partial class GanttTimescaleDialog : global::System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
                components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(GanttTimescaleDialog));

			okButton = new System.Windows.Forms.Button();
			cancelButton = new System.Windows.Forms.Button();
            bottomTimeScaleTierFormattingControl = new TimeScaleTierFormattingControl();
            middleTimeScaleTierFormattingControl = new TimeScaleTierFormattingControl();
            topTimeScaleTierFormattingControl = new TimeScaleTierFormattingControl();
            bottomScaleTierFormattingControl = new TimeScaleTierFormattingControl();
            helpProvider1 = new HelpProvider();
            this.SuspendLayout();
            
            // okButton

            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));

            this.okButton.Location = new System.Drawing.Point(338, 308);

            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);

            // cancelButton

            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));

            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(419, 308);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            

            // bottomTimeScaleTierFormattingControl
            this.bottomTimeScaleTierFormattingControl.Alignment = GanttInterfaceHelperClass.Alignments.Left;

            this.bottomTimeScaleTierFormattingControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
                        | AnchorStyles.Right)));

            this.bottomTimeScaleTierFormattingControl.Count = 1;
            this.bottomTimeScaleTierFormattingControl.Format2Use = GanttDateTimeFormatter.FORMAT_TIERS.SHORT_FORMAT;
            this.bottomTimeScaleTierFormattingControl.Formatting = null;
            this.bottomTimeScaleTierFormattingControl.Header = "Bottom tier formatting";
            this.bottomTimeScaleTierFormattingControl.Location = new System.Drawing.Point(10, 204);
            this.bottomTimeScaleTierFormattingControl.Name = "bottomTimeScaleTierFormattingControl";
            this.bottomTimeScaleTierFormattingControl.Size = new System.Drawing.Size(483, 90);
            this.bottomTimeScaleTierFormattingControl.TabIndex = 5;
            this.bottomTimeScaleTierFormattingControl.TickLines = false;
            this.bottomTimeScaleTierFormattingControl.Units = GanttInterfaceHelperClass.ZOOMUNIT.YEAR;

            // middleTimeScaleTierFormattingControl

            this.middleTimeScaleTierFormattingControl.Alignment = GanttInterfaceHelperClass.Alignments.Left;

            this.middleTimeScaleTierFormattingControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
                        | AnchorStyles.Right)));

            this.middleTimeScaleTierFormattingControl.Count = 1;
            this.middleTimeScaleTierFormattingControl.Format2Use = GanttDateTimeFormatter.FORMAT_TIERS.MIDDLE_FORMAT;
            this.middleTimeScaleTierFormattingControl.Header = "Middle tier formatting";
            this.middleTimeScaleTierFormattingControl.Location = new System.Drawing.Point(10, 108);
            this.middleTimeScaleTierFormattingControl.Name = "middleTimeScaleTierFormattingControl";
            this.middleTimeScaleTierFormattingControl.Size = new System.Drawing.Size(484, 90);
            this.middleTimeScaleTierFormattingControl.TabIndex = 4;
            this.middleTimeScaleTierFormattingControl.TickLines = false;
            this.middleTimeScaleTierFormattingControl.Units = GanttInterfaceHelperClass.ZOOMUNIT.YEAR;

            // topTimeScaleTierFormattingControl

            this.topTimeScaleTierFormattingControl.Alignment = GanttInterfaceHelperClass.Alignments.Left;

            this.topTimeScaleTierFormattingControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
                        | AnchorStyles.Right)));

            this.topTimeScaleTierFormattingControl.Count = 1;
            this.topTimeScaleTierFormattingControl.Format2Use = GanttDateTimeFormatter.FORMAT_TIERS.LONG_FORMAT;
            this.topTimeScaleTierFormattingControl.Formatting = null;
            this.topTimeScaleTierFormattingControl.Header = "Top tier formatting";
            this.topTimeScaleTierFormattingControl.Location = new System.Drawing.Point(10, 12);
            this.topTimeScaleTierFormattingControl.Name = "topTimeScaleTierFormattingControl";
            this.topTimeScaleTierFormattingControl.Size = new System.Drawing.Size(484, 90);
            this.topTimeScaleTierFormattingControl.TabIndex = 3;
            this.topTimeScaleTierFormattingControl.TickLines = false;
            this.topTimeScaleTierFormattingControl.Units = GanttInterfaceHelperClass.ZOOMUNIT.YEAR;

            // bottomScaleTierFormattingControl

            this.bottomScaleTierFormattingControl.Alignment = GanttInterfaceHelperClass.Alignments.Left;

            this.bottomScaleTierFormattingControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
                        | AnchorStyles.Right)));

            this.bottomScaleTierFormattingControl.Count = 1;
            this.bottomScaleTierFormattingControl.Format2Use = GanttDateTimeFormatter.FORMAT_TIERS.SHORT_FORMAT;
            this.bottomScaleTierFormattingControl.Formatting = null;
            this.bottomScaleTierFormattingControl.Header = "Bottom tier formatting";
            this.bottomScaleTierFormattingControl.Location = new System.Drawing.Point(10, 204);
            this.bottomScaleTierFormattingControl.Name = "bottomScaleTierFormattingControl";
            this.bottomScaleTierFormattingControl.Size = new System.Drawing.Size(483, 90);
            this.bottomScaleTierFormattingControl.TabIndex = 5;
            this.bottomScaleTierFormattingControl.TickLines = false;
            this.bottomScaleTierFormattingControl.Units = GanttInterfaceHelperClass.ZOOMUNIT.YEAR;

            // helpProvider1
            this.helpProvider1.HelpNamespace = ".//Resources//DashboardHelpfile.chm";
            // GanttTimescaleDialog

            this.ClientSize = new System.Drawing.Size(506, 343);
            this.Controls.Add(this.bottomTimeScaleTierFormattingControl);
            this.Controls.Add(this.middleTimeScaleTierFormattingControl);
            this.Controls.Add(this.topTimeScaleTierFormattingControl);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((global::System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GanttTimescaleDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Gantt Timescale";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(GanttTimescaleDialog_FormClosed);
            this.ResumeLayout(false);

        }

        private Button okButton;
        private Button cancelButton;
        private TimeScaleTierFormattingControl bottomTimeScaleTierFormattingControl;
        private TimeScaleTierFormattingControl middleTimeScaleTierFormattingControl;
        private TimeScaleTierFormattingControl topTimeScaleTierFormattingControl;
        private TimeScaleTierFormattingControl bottomScaleTierFormattingControl;
        private HelpProvider helpProvider1;

        public Boolean TopTierTickLines
        {
            get
            {
                return topTimeScaleTierFormattingControl.TickLines;
            }
            set
            {
                topTimeScaleTierFormattingControl.TickLines = value;
            }
        }

        public GanttInterfaceHelperClass.ZOOMUNIT TopTierUnits
        {
            get
            {
                return topTimeScaleTierFormattingControl.Units;
            }
            set
            {
                topTimeScaleTierFormattingControl.Units = value;
            }
        }

        public Int32 TopTierCount
        {
            get
            {
                return topTimeScaleTierFormattingControl.Count;
            }
            set
            {
                topTimeScaleTierFormattingControl.Count = value;
            }
        }

        public GanttInterfaceHelperClass.Alignments TopTierAlignment
        {
            get
            {
                return topTimeScaleTierFormattingControl.Alignment;
            }
            set
            {
                topTimeScaleTierFormattingControl.Alignment = value;
            }
        }

        public GanttDateTimeFormatter.FormatInfo TopTierFormatting
        {
            get
            {
                return topTimeScaleTierFormattingControl.Formatting;
            }
            set
            {
                topTimeScaleTierFormattingControl.Formatting = value;
            }
        }

        public bool MiddleTierTickLines
        {
            get
            {
                return middleTimeScaleTierFormattingControl.TickLines;
            }
            set
            {
                middleTimeScaleTierFormattingControl.TickLines = value;
            }
        }


        public GanttInterfaceHelperClass.ZOOMUNIT MiddleTierUnits
        {
            get
            {
                return middleTimeScaleTierFormattingControl.Units;
            }
            set
            {
                middleTimeScaleTierFormattingControl.Units = value;
            }
        }

        public Int32 MiddleTierCount
        {
            get
            {
                return middleTimeScaleTierFormattingControl.Count;
            }
            set
            {
                middleTimeScaleTierFormattingControl.Count = value;
            }
        }

        public GanttInterfaceHelperClass.Alignments MiddleTierAlignment
        {
            get
            {
                return middleTimeScaleTierFormattingControl.Alignment;
            }
            set
            {
                middleTimeScaleTierFormattingControl.Alignment = value;
            }
        }

        public GanttDateTimeFormatter.FormatInfo MiddleTierFormatting
        {
            get
            {
                return middleTimeScaleTierFormattingControl.Formatting;
            }
            set
            {
                middleTimeScaleTierFormattingControl.Formatting = value;
            }
        }

        public Boolean BottomTierTickLines
        {
            get
            {
                return bottomTimeScaleTierFormattingControl.TickLines;
            }
            set
            {
                bottomTimeScaleTierFormattingControl.TickLines = value;
            }
        }

        public GanttInterfaceHelperClass.ZOOMUNIT BottomTierUnits
        {
            get
            {
                return bottomTimeScaleTierFormattingControl.Units;
            }
            set
            {
                bottomTimeScaleTierFormattingControl.Units = value;
            }
        }

        public Int32 BottomTierCount
        {
            get
            {
                return bottomTimeScaleTierFormattingControl.Count;
            }
            set
            {
                bottomTimeScaleTierFormattingControl.Count = value;
            }
        }

        public GanttInterfaceHelperClass.Alignments BottomTierAlignment
        {
            get
            {
                return bottomTimeScaleTierFormattingControl.Alignment;
            }
            set
            {
                bottomTimeScaleTierFormattingControl.Alignment = value;
            }
        }

        public GanttDateTimeFormatter.FormatInfo BottomTierFormatting
        {
            get
            {
                return bottomTimeScaleTierFormattingControl.Formatting;
            }
            set
            {
                bottomTimeScaleTierFormattingControl.Formatting = value;
            }
        }
    }
}
