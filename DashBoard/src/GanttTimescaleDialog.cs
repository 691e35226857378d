/*
 * Lets the user set units, count, alignment, tick lines and label formatting for the top, middle
 * and bottom Gantt timescale tiers, each held by its own tier control. The caller sets the tier
 * properties before showing the dialog; OnShown then turns validation on and lets
 * GanttDateTimeFormatter adjust units and counts once. After that, unit changes, the OK click and
 * tab selection re-check without adjusting and warn when an upper tier spans less time per tick
 * than a lower one. Handlers on the three tier controls are attached in the constructor and
 * detached when the form closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DashBoard;
using ObraRo;
using MelnoTia.LiveProject.UI;

namespace DashBoard
{
    public partial class GanttTimescaleDialog : Form
    {
        public GanttTimescaleDialog()
        {
            this.InitializeComponent();
            ObraRo.GraphicsServices.FixScaling(this);
            Icon = ApplicationIcons.favicon;
            Statistics.Increment(Statistics.STATISTICS_FIELDS.showGanttTimescaleDialog);
            helpProvider1.SetHelpKeyword(this, "GanttTimescale.htm");
            helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);

            // Default units run from month at the top through week to day at the bottom, so each
            // upper tier starts with the larger unit.
            topTimeScaleTierFormattingControl.DefaultUnits = GanttInterfaceHelperClass.ZOOMUNIT.MONTH;
            middleTimeScaleTierFormattingControl.DefaultUnits = GanttInterfaceHelperClass.ZOOMUNIT.WEEK;
            bottomTimeScaleTierFormattingControl.DefaultUnits = GanttInterfaceHelperClass.ZOOMUNIT.DAY;

            // One handler serves all three tiers, because a change in any tier can break the
            // ordering between tiers.
            topTimeScaleTierFormattingControl.UnitsChangedEvent += new TimeScaleTierFormattingControl.ValidateTimeScaleDeleg(UnitsChangedEvent);
            middleTimeScaleTierFormattingControl.UnitsChangedEvent += new TimeScaleTierFormattingControl.ValidateTimeScaleDeleg(UnitsChangedEvent);
            bottomTimeScaleTierFormattingControl.UnitsChangedEvent += new TimeScaleTierFormattingControl.ValidateTimeScaleDeleg(UnitsChangedEvent);
        }

        protected override void OnShown(EventArgs e)
        {
            // Validation stays off until here, so properties the caller sets between construction
            // and Show raise no checks or warnings partway through.
            validateTimeScale = true;
            // Adjustment is allowed only on this first pass, letting the formatter repair the
            // caller's values before the user sees them.
            ValidateTimeScaleTiers(true);
            base.OnShown(e);
        }

        private Boolean validateTimeScale = false;

        /// <summary>
        /// The result goes back to the tier control that raised the change; user edits are checked
        /// but never corrected automatically.
        /// </summary>
        private Boolean UnitsChangedEvent(object sender, System.EventArgs e)
        {
            return ValidateTimeScaleTiers(false);
        }

        private Boolean ValidateTimeScaleTiers(Boolean allowAdjustment)
        {
            if (!validateTimeScale) return true; // still initializing

            GanttInterfaceHelperClass.ZOOMUNIT top = this.TopTierUnits;
            Int32 topCount = this.TopTierCount;
            GanttInterfaceHelperClass.ZOOMUNIT mid = this.MiddleTierUnits;
            Int32 midCount = this.MiddleTierCount;
            GanttInterfaceHelperClass.ZOOMUNIT bot = this.BottomTierUnits;
            Int32 botCount = this.BottomTierCount;

            // The six values are passed by ref; the formatter may change them only when
            // allowAdjustment is true, and they are written back only in that case.
            Boolean valid = GanttDateTimeFormatter.ValidateTimeScaleTiers (
                ref top, ref topCount,
                ref mid, ref midCount,
                ref bot, ref botCount, allowAdjustment);

            if (allowAdjustment)
            {
                this.TopTierUnits = top;
                this.TopTierCount = topCount;
                this.MiddleTierUnits = mid;
                this.MiddleTierCount = midCount;
                this.BottomTierUnits = bot;
                this.BottomTierCount = botCount;
            }

            if (allowAdjustment)
            {
                // A formatting object built for a different zoom unit is replaced with the default
                // for the tier's new unit at that tier's level (long, middle or short); null
                // formatting is left as it is.
                if ((this.TopTierFormatting != null) && (this.TopTierFormatting.Apply2Zoom != this.TopTierUnits))
                {
                    this.TopTierFormatting = GanttDateTimeFormatter.GetDefaultZoomFormat
                        (this.TopTierUnits, GanttDateTimeFormatter.FORMAT_TIERS.LONG_FORMAT);
                }
                if ((this.MiddleTierFormatting != null) && (this.MiddleTierFormatting.Apply2Zoom != this.MiddleTierUnits))
                {
                    this.MiddleTierFormatting = GanttDateTimeFormatter.GetDefaultZoomFormat
                        (this.MiddleTierUnits, GanttDateTimeFormatter.FORMAT_TIERS.MIDDLE_FORMAT);
                }
                if ((this.BottomTierFormatting != null) && (this.BottomTierFormatting.Apply2Zoom != this.BottomTierUnits))
                {
                    this.BottomTierFormatting = GanttDateTimeFormatter.GetDefaultZoomFormat
                        (this.BottomTierUnits, GanttDateTimeFormatter.FORMAT_TIERS.SHORT_FORMAT);
                }
            }

            // The warning appears on every failed check, including those raised by unit changes
            // and tab selection.
            if (!valid)
            {
                MessageBoxPlus.Show(this, TierSizeMismatchWarning, "LiveProject", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return valid;
        }

        private static String TierSizeMismatchWarning =
            "Tier size mismatch: An upper tier has lower time per tick than one of the tiers below it." + Environment.NewLine +
            Environment.NewLine + "Try the following:" + Environment.NewLine +
            Environment.NewLine + "   Change the value in the tier's Units box." +
            Environment.NewLine + Environment.NewLine + "   Change the number of units you want displayed in the tier's Count box.";

        private void okButton_Click(object sender, EventArgs e)
        {
            // DialogResult is left unset on failure, so the dialog stays open for the user to
            // correct the tiers.
            if (!ValidateTimeScaleTiers(false)) return; // User clicked OK without activating another control

            DialogResult = DialogResult.OK;
        }

        private void GanttTimescaleDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Removing a newly built delegate works because delegates compare equal by target and
            // method, so this releases the handlers added in the constructor.
            topTimeScaleTierFormattingControl.UnitsChangedEvent -= new TimeScaleTierFormattingControl.ValidateTimeScaleDeleg(UnitsChangedEvent);
            middleTimeScaleTierFormattingControl.UnitsChangedEvent -= new TimeScaleTierFormattingControl.ValidateTimeScaleDeleg(UnitsChangedEvent);
            bottomTimeScaleTierFormattingControl.UnitsChangedEvent -= new TimeScaleTierFormattingControl.ValidateTimeScaleDeleg(UnitsChangedEvent);
        }

        private void tabControl1_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // Keeps the current tab selected while the tiers are invalid.
            if (!ValidateTimeScaleTiers(false)) e.Cancel = true;
        }
    }
}
