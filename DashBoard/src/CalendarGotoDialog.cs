/*
 * Shows a small modal form that asks for a task ID and a date, and the caller reads ID and Date
 * after it closes with OK. The two controls are independent, and the caller decides which one to
 * use.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObraRo;

namespace DashBoard
{
    /// <summary>
    /// Go to a task by its ID, or to a date when no ID is given.
    /// </summary>
    public class CalendarGotoDialog : Form
    {
        private NumericUpDown idNumericUpDown;
        private DateTimePicker dateTimePicker;

        public CalendarGotoDialog()
        {
            this.Text = "Go To";
            this.ClientSize = new Size(260, 110);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;

            Label idLabel = new Label();
            idLabel.Text = "ID:";
            idLabel.SetBounds(12, 15, 50, 20);
            idNumericUpDown = new NumericUpDown();
            // Minimum stays at its default of 0, so the value is a whole number from 0 to
            // int.MaxValue and the int cast in ID cannot overflow.
            idNumericUpDown.Maximum = int.MaxValue;
            idNumericUpDown.SetBounds(70, 12, 80, 20);
            Label dateLabel = new Label();
            dateLabel.Text = "Date:";
            dateLabel.SetBounds(12, 45, 50, 20);
            dateTimePicker = new DateTimePicker();
            dateTimePicker.SetBounds(70, 42, 178, 20);
            Button okButton = new Button();
            okButton.Text = "OK";
            // Each button carries a DialogResult, so a click closes the modal form with that
            // result, and AcceptButton and CancelButton tie Enter and Escape to them.
            okButton.DialogResult = DialogResult.OK;
            okButton.SetBounds(92, 78, 75, 23);
            Button cancelButton = new Button();
            cancelButton.Text = "Cancel";
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.SetBounds(173, 78, 75, 23);
            this.AcceptButton = okButton;
            this.CancelButton = cancelButton;
            this.Controls.AddRange(new Control[] { idLabel, idNumericUpDown, dateLabel, dateTimePicker, okButton, cancelButton });
            GraphicsServices.FixScaling(this);
            this.Icon = ApplicationIcons.favicon;
        }

        /// <summary>
        /// The task ID to go to; 0 means go to the date.
        /// </summary>
        public int ID { get { return (int)idNumericUpDown.Value; } }

        public DateTime Date
        {
            // The time part is dropped, so a picker showing 14:30 on a day returns that day at
            // midnight.
            get { return dateTimePicker.Value.Date; }
            // The setter keeps any time part it is given, and the picker throws if the value is
            // outside its MinDate to MaxDate range.
            set { dateTimePicker.Value = value; }
        }
    }
}
