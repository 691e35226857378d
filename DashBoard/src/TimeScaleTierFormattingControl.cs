using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ObraRo;

namespace DashBoard
{
    /// <summary>
    /// Allows one to configure a time scale (top, middle, bottom)
    /// </summary>
    public partial class TimeScaleTierFormattingControl : UserControl
    {
        #region Private and public memembers
        // Label formats available for the selected time units
        private List<GanttDateTimeFormatter.FormatInfo>	labelList = null;
        /// <summary>
        /// Last accepted units. A vetoed change reverts to this, and it is compared against the new
        /// units to decide whether the default label format is applied.
        /// </summary>
        private GanttInterfaceHelperClass.ZOOMUNIT currentUnits = GanttInterfaceHelperClass.ZOOMUNIT.DAY;
        
        /// <summary>
        /// DE933(D2.1)-2(b): Adds for conformance to standards when programmatically selecting default format for Year time scale
        /// based upon date locale
        /// </summary>
        private GanttDateTimeFormatter.FORMAT_TIERS HeaderTier;


        /// <summary>
        /// Handlers return false to refuse a units change, which then reverts the combo box.
        /// </summary>
        public delegate bool ValidateTimeScaleDeleg(object sender, EventArgs e);
        ValidateTimeScaleDeleg oh = null;
        public event ValidateTimeScaleDeleg UnitsChangedEvent
        {
            // Synchronized locks on this instance, so adding and removing handlers from other
            // threads do not lose each other.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { oh += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { oh -= value; }
        }
        
        /// <summary>
        /// DE933(D2.1)-2(b): Adds for conformance to standards when programmatically selecting default format for Year time scale
        /// based upon date locale
        /// </summary>
        [DisplayName("Format to use"), Description("Set the default format to use")]
        public GanttDateTimeFormatter.FORMAT_TIERS Format2Use
        {
            get { return HeaderTier; }
            set { HeaderTier = value; }
        }

        public string Header
        {
            get { return headerLabel.Text; }
            set { headerLabel.Text = value; }
        }

        public bool TickLines
        {
            get { return this.tickLinesCheckBox.Checked; }
            set { this.tickLinesCheckBox.Checked = value; }
        }
        public GanttInterfaceHelperClass.ZOOMUNIT DefaultUnits
        {
            set
            {
                // Set before Units so that a veto reverts to this same value. A change that is
                // accepted does not count as a units change, so a matching format is kept.
                currentUnits = value;
                this.Units = value;
            }
        }
        public GanttInterfaceHelperClass.ZOOMUNIT Units
        {
            get { return ((EnumWrapper<GanttInterfaceHelperClass.ZOOMUNIT>)this.unitsComboBox.SelectedItem).obj; }
            set
            {
                EnumWrapper<GanttInterfaceHelperClass.ZOOMUNIT> tempWrapper = new EnumWrapper<GanttInterfaceHelperClass.ZOOMUNIT>(value);
                // Matching relies on EnumWrapper equality. With no match, IndexOf gives -1 and the
                // selection is cleared.
                this.unitsComboBox.SelectedIndex = this.unitsComboBox.Items.IndexOf(tempWrapper);
            }
        }

        public int Count
        {
            get { return (int)countNumericUpDown.Value; }
            // Values outside the designer range of 1 to 50 throw ArgumentOutOfRangeException.
            set { countNumericUpDown.Value = value; }
        }

        public GanttInterfaceHelperClass.Alignments Alignment
        {
            get { return (GanttInterfaceHelperClass.Alignments)alignComboBox.SelectedItem; }
            // Assumes the Alignments values run 0..n-1, the order in which Enum.GetValues fills
            // the list.
            set { alignComboBox.SelectedIndex = (int)value; }
        }

        public GanttDateTimeFormatter.FormatInfo Formatting
        {
            get { return (GanttDateTimeFormatter.FormatInfo)this.labelComboBox.SelectedItem; }
            // Only meaningful after updateLabels has filled labelList. A format not in the list
            // gives -1 and clears the selection.
            set { this.labelComboBox.SelectedIndex = labelList.IndexOf(value); }
        }

        // in non-simplified mode the count is to the right
        // and there is more vertical space ..
        //
        // SimplifiedMode = false
        // [           Units Combo         ] [           Labels Combox               ]
        // [ Count ComboBox) (Count Number) (Alignment Combox) [x] Tick Lines
        //
        // SimplifiedMode = true
        // [           Units Combo         ] [           Labels Combox               ] Count ComboBox) (Count Number)
        private bool simplifiedMode = false;
        public bool SimplifiedMode
        {
            get { return this.simplifiedMode; }
            set
            {
                // no change, if no change required, then do nothing
                if (this.simplifiedMode == value)
                    return;

                // set the final mode we want
                this.simplifiedMode = value;

                // adjust the layout accordingly
                if (this.simplifiedMode)
                {
                    // not displaying the alignment or tick lines options
                    // so move the counts across
                    this.countLabel.Location = new Point(this.labelComboBox.Right + this.Margin.Horizontal, this.labelLabel.Top);
                    this.countNumericUpDown.Location = new Point(this.countLabel.Right + this.Margin.Horizontal, this.labelComboBox.Top);

                    // hide the option controls we aren't using here
                    alignLabel.Visible = false;
                    alignComboBox.Visible = false;
                    tickLinesCheckBox.Visible = false;
                }
                else
                {
                    // displaying the alignment or tick lines options
                    // so move the counts down
                    this.countLabel.Location = new Point(this.alignComboBox.Right + this.Margin.Horizontal, this.alignLabel.Top);
                    this.countNumericUpDown.Location = new Point(this.countLabel.Right + this.Margin.Horizontal, this.alignComboBox.Top);
                    
                    // show the option controls we are using here
                    alignLabel.Visible = true;
                    alignComboBox.Visible = true;
                    tickLinesCheckBox.Visible = true;
                }
            }
        }

        #endregion

        public TimeScaleTierFormattingControl()
        {
            InitializeComponent();
            // Binding selects the first unit and raises SelectedIndexChanged, so the label list is
            // filled during construction.
            this.unitsComboBox.DataSource = EnumWrapper<GanttInterfaceHelperClass.ZOOMUNIT>.GetEnums();
            this.alignComboBox.DataSource = Enum.GetValues(typeof(GanttInterfaceHelperClass.Alignments));
        }

        private void unitsComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index -1 occurs while rebinding or when a value had no match, so there is nothing to
            // validate.
            if (this.unitsComboBox.SelectedIndex == -1)
                return;

            if (oh != null)
            {
                // With several handlers, only the last one's result decides.
                bool handled = oh(this, EventArgs.Empty);

                // if the operation was not handled because of a conflict
                // or refusal, then return to the previous selected index.
                if (!handled)
                {
                    // reset us back to the default
                    this.Units = this.currentUnits;
                    return;
                }
            }

            // Must be read before currentUnits is overwritten on the next line.
            bool doDefaultDateTime = (this.currentUnits != this.Units);
            this.currentUnits = this.Units;

            // Rebinding must come first, because the Formatting getter and setter below depend on
            // the new list.
            updateLabels();

            // Picks the default when nothing is selected, when the selected format belongs to
            // other units, or when the units actually changed.
            if (this.Formatting == null || this.Formatting.Apply2Zoom != this.Units || doDefaultDateTime)
                /// DE933(D2.1)-2(b): Adds for conformance to standards when programmatically selecting default format for Year time scale
                /// based upon date locale
                this.Formatting = GanttDateTimeFormatter.GetDefaultZoomFormat(Units,HeaderTier);
        }

        private void labelComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.labelComboBox.SelectedIndex == -1)
                return;
        }

        private void updateLabels()
        {
            this.labelList = GanttDateTimeFormatter.GetZoomFormats(this.Units);
            this.labelComboBox.DataSource = this.labelList;
            // The combo shows each FormatInfo's UserString property.
            this.labelComboBox.DisplayMember = "UserString";
        }
    }
}
