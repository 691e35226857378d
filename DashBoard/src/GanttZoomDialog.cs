/*
 * Lets the user pick a Gantt chart zoom. The parameterized constructor takes the current
 * selection, unit and count, turns minute, hour or day spans equal to one or two weeks into week
 * units, and UpdateFields shows them on the radio buttons, count box and unit combo.
 * OKButton_Click reads the checked radio back into ZoomSelection, Zoom and ZoomUnits, where the
 * caller reads them after the dialog closes. Changing or clicking the count box, or clicking the
 * combo, checks the Custom radio, so the order in which UpdateFields sets the count and the radios
 * decides which radio ends up checked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObraRo;
using MileMex;

namespace DashBoard
{
    using ZOOMSELECTION = GanttInterfaceHelperClass.ZOOMSELECTION;
    using ZOOMUNIT = GanttInterfaceHelperClass.ZOOMUNIT;

    public partial class GanttZoomDialog : Form
    {
        /// <summary>
        /// Both the input to UpdateFields and the result of OKButton_Click; for ENTIREPROJECT and
        /// SELECTEDTASK, OK leaves Zoom and ZoomUnits as they were.
        /// </summary>
        internal ZOOMSELECTION ZoomSelection;
        /// <summary>
        /// Goes into CustomNumericUpDown, whose range is 1 to 9999, so a count outside that range
        /// makes UpdateFields throw when it sets Value.
        /// </summary>
        internal int ZoomUnits;

        /// <summary>
        /// Backed only by the combo selection: the getter casts SelectedItem, so it needs the
        /// DataSource to be set first, and the setter selects whatever index Items.IndexOf finds
        /// for a fresh wrapper, clearing the selection if that is -1.
        /// </summary>
        public ZOOMUNIT Zoom
        {
            get { return ((EnumWrapper<ZOOMUNIT>)CustomComboBox.SelectedItem).obj; }
            set
            {
                EnumWrapper<ZOOMUNIT> wrapper = new EnumWrapper<ZOOMUNIT>(value);
                CustomComboBox.SelectedIndex = CustomComboBox.Items.IndexOf(wrapper);
            }
        }

        /// <summary>
        /// Each construction, including through the other constructor's this() call, increments the
        /// GanttZoomCount statistic once.
        /// </summary>
        public GanttZoomDialog()
        {
            InitializeComponent();
            GraphicsServices.FixScaling(this);
            
            Icon = ApplicationIcons.favicon;
            

            // Statistics
            Statistics.Increment(Statistics.STATISTICS_FIELDS.GanttZoomCount);

            // Pressing F1 on the dialog opens the GanttZoom.htm topic of the help file named in
            // HelpNamespace.
            helpProvider1.SetHelpKeyword(this, "GanttZoom.htm");
            helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
        }

        public GanttZoomDialog(ZOOMSELECTION ZoomSelection, ZOOMUNIT Zoom, int ZoomUnits)
            : this()
        {
            // fill the combo box
            CustomComboBox.DataSource = EnumWrapper<ZOOMUNIT>.GetEnums();
            // Comes after the DataSource assignment, which the setter needs so that it can find
            // the unit among the combo items.
            this.Zoom = Zoom;
            this.ZoomUnits = ZoomUnits;
            this.ZoomSelection = ZoomSelection;

            // Spans equal to whole weeks are shown as weeks so the preset radios can match them: 7
            // days, 7 × 24 = 168 hours and 168 × 60 = 10080 minutes are 1 week, and 14, 336 and
            // 20160 are 2 weeks. The tests read the constructor arguments, which hide the field
            // and property of the same names.
            if (ZoomSelection == ZOOMSELECTION.REGULARZOOM)
                if ((Zoom == ZOOMUNIT.MINUTE && ZoomUnits == 10080) || (Zoom == ZOOMUNIT.HOUR && ZoomUnits == 168) || (Zoom == ZOOMUNIT.DAY && ZoomUnits == 7))
                {
                    this.Zoom = ZOOMUNIT.WEEK;
                    this.ZoomUnits = 1;
                }
            if (ZoomSelection == ZOOMSELECTION.REGULARZOOM)
                if ((Zoom == ZOOMUNIT.MINUTE && ZoomUnits == 20160) || (Zoom == ZOOMUNIT.HOUR && ZoomUnits == 336) || (Zoom == ZOOMUNIT.DAY && ZoomUnits == 14))
                {
                    this.Zoom = ZOOMUNIT.WEEK;
                    this.ZoomUnits = 2;
                }
            UpdateFields();
        }

        private void UpdateFields()
        {
            switch (ZoomSelection)
            {
                case ZOOMSELECTION.ENTIREPROJECT:
                    EntireProjectRadioButton.Checked = true;
                    break;
                case ZOOMSELECTION.SELECTEDTASK:
                    SelectedTaskRadioButton.Checked = true;
                    break;
            }

            // Only a regular zoom has a unit and count to show.
            if (ZoomSelection != ZOOMSELECTION.REGULARZOOM)
                return;
            // Each case sets the count, a combo index and a radio. The index runs from 8 for
            // MINUTE down to 0 for YEAR, and OKButton_Click casts the index straight back to
            // ZOOMUNIT, so combo position and enum value have to agree.
            switch (Zoom)
            {
                case ZOOMUNIT.MINUTE:
                    CustomNumericUpDown.Value = ZoomUnits;
                    CustomComboBox.SelectedIndex = 8;
                    CustomRadioButton.Checked = true;
                    break;

                case ZOOMUNIT.HOUR:
                    CustomNumericUpDown.Value = ZoomUnits;
                    CustomComboBox.SelectedIndex = 7;
                    CustomRadioButton.Checked = true;
                    break;

                case ZOOMUNIT.DAY:
                    CustomNumericUpDown.Value = ZoomUnits;
                    CustomComboBox.SelectedIndex = 6;
                    CustomRadioButton.Checked = true;
                    break;

                case ZOOMUNIT.WEEK:
                    // The count goes in first: its ValueChanged handler checks Custom.
                    CustomNumericUpDown.Value = ZoomUnits;
                    if (ZoomUnits == 1)
                        Week1RadioButton.Checked = true;
                    else if (ZoomUnits == 2)
                        Week2RadioButton.Checked = true;
                    else
                        CustomRadioButton.Checked = true;
                    CustomComboBox.SelectedIndex = 5;
                    break;
                // Here Custom is checked before the count; either order leaves Custom checked,
                // because the ValueChanged handler checks it as well.
                case ZOOMUNIT.TRIMONTH:
                    CustomRadioButton.Checked = true;
                    CustomNumericUpDown.Value = ZoomUnits;
                    CustomComboBox.SelectedIndex = 4;
                    break;

                case ZOOMUNIT.MONTH:
                    CustomNumericUpDown.Value = ZoomUnits;
                    // As with weeks, the count is set first so that a 1-month or 3-month preset
                    // radio is checked last and stays checked.
                    if (ZoomUnits == 1)
                        Month1RadioButton.Checked = true;
                    else if (ZoomUnits == 3)
                        Month3RadioButton.Checked = true;
                    else
                        CustomRadioButton.Checked = true;
                    CustomComboBox.SelectedIndex = 3;
                    break;

                case ZOOMUNIT.QUARTER:
                    CustomRadioButton.Checked = true;
                    CustomNumericUpDown.Value = ZoomUnits;
                    CustomComboBox.SelectedIndex = 2;
                    break;

                case ZOOMUNIT.HALFYEAR:
                    CustomRadioButton.Checked = true;
                    CustomNumericUpDown.Value = ZoomUnits;
                    CustomComboBox.SelectedIndex = 1;
                    break;
                case ZOOMUNIT.YEAR:
                    CustomRadioButton.Checked = true;
                    CustomNumericUpDown.Value = ZoomUnits;
                    CustomComboBox.SelectedIndex = 0;
                    break;
            }
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            // Starts as a regular zoom, and only the task and project radios change that. All the
            // radios share the form as container, so at most one is checked; if none is, the
            // current Zoom and ZoomUnits are kept.
            ZoomSelection = ZOOMSELECTION.REGULARZOOM;

            if (Week1RadioButton.Checked)
            {
                // Setting the Zoom property also moves the combo selection to that unit.
                Zoom = ZOOMUNIT.WEEK;
                ZoomUnits = 1;
            }
            else if (Week2RadioButton.Checked)
            {
                Zoom = ZOOMUNIT.WEEK;
                ZoomUnits = 2;
            }
            else if (Month1RadioButton.Checked)
            {
                Zoom = ZOOMUNIT.MONTH;
                ZoomUnits = 1;
            }
            else if (Month3RadioButton.Checked)
            {
                Zoom = ZOOMUNIT.MONTH;
                ZoomUnits = 3;
            }
            else if (SelectedTaskRadioButton.Checked)
                ZoomSelection = ZOOMSELECTION.SELECTEDTASK;
            else if (EntireProjectRadioButton.Checked)
                ZoomSelection = ZOOMSELECTION.ENTIREPROJECT;
            else if (CustomRadioButton.Checked)
            {
                // Assumes that combo position i holds the ZOOMUNIT whose numeric value is i.
                Zoom = (ZOOMUNIT)CustomComboBox.SelectedIndex;
                ZoomUnits = (int)CustomNumericUpDown.Value;
            }
        }

        /// <summary>
        /// Editing the count means a custom zoom, so Custom is checked and OK reads the count box
        /// and combo.
        /// </summary>
        private void CustomNumericUpDown_Click(object sender, EventArgs e)
        {
            CustomRadioButton.Checked = true;
        }

        private void CustomComboBox_Click(object sender, EventArgs e)
        {
            CustomRadioButton.Checked = true;
        }

        /// <summary>
        /// Also fires when UpdateFields sets Value, which is why the preset radios are set after
        /// the count.
        /// </summary>
        private void CustomNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            CustomRadioButton.Checked = true;
        }
    }
}
