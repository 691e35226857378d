/*
 * Editing control for a task's notes cell in a DataGridView. The grid hands it the existing note
 * through TaskNote, and the user types extra text that is shown appended under the read-only RTF
 * notes. EditStarted moves the inner panel into the grid, positions it above or below the current
 * cell, and EditEnded takes it out again. Each keystroke marks the cell dirty and rebuilds the
 * preview from the saved original RTF. The Submit and Clear buttons both end the grid edit.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DashBoard
{
    public class ProjectNotesControl : Panel, IDataGridViewEditingControl, IDGVExternalEditingControl
    {
        private const int MaxWidth = 400;
        private const int MinWidth = 100;
        private const int MaxHeight = 200;
        private const int MinHeight = 80;
        private const int MinPreferredHeight = MinHeight + 70; // The amount of height required before we would switch between positioning on top of the cell and expanding down
        private const int BufferPadding = 20;
        /// <summary>
        /// Working note; the TaskNote setter replaces it with a new DMPTaskNote built from the
        /// given value.
        /// </summary>
        private DMPTaskNote taskNote = new DMPTaskNote();
        /// <summary>
        /// RTF of the notes as first shown. addNotesTextChanged restores it before every append so
        /// typed text never piles up.
        /// </summary>
        private string originalNotesRTF;

        // The following three fields are required to implement IDataGridViewEditingControl and IDGVExternalEditingControl
        private DataGridView dataGridView;
        private int rowIndex;
        private bool valueChanged;

        private System.ComponentModel.IContainer components;
        private TextBox addNotesTextBox;
        private RichTextBox notesRichTextBox;
        private Label addNoteslabel;
        private Panel panel1;
        private Button okButton;
        private Button cancelButton;

        public ProjectNotesControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The notes that will be attached to the <see cref="DMPTask"/>
        /// </summary>
        public DMPTaskNote TaskNote
        {
            get { return taskNote; }
            set
            {
                taskNote = new DMPTaskNote(value);

                notesRichTextBox.Rtf = TaskNote.RTF;
                originalNotesRTF = notesRichTextBox.Rtf;

                // A leading newline is dropped before the text goes into the box, since
                // addNotesTextChanged inserts its own separator.
                if (TaskNote.AddedText.StartsWith(Environment.NewLine))
                {
                    TaskNote.AddedText = TaskNote.AddedText.Substring(Environment.NewLine.Length);
                }
                addNotesTextBox.Text = TaskNote.AddedText;

                addNotesTextBox.Select(addNotesTextBox.Text.Length, 0);

                addNotesTextChanged();
            }
        }

        /// <summary>
        /// The setter ignores its value, so the text always comes from TaskNote.AddedText and
        /// setting EditingControlFormattedValue has no visible effect.
        /// </summary>
        public override string Text
        {
            get
            {
                if (TaskNote != null)
                {
                    return TaskNote.AddedText;
                }
                return String.Empty;
            }
            set
            {
            }
        }

        #region IDataGridViewEditingControl Members

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
        }

        public DataGridView EditingControlDataGridView
        {
            get { return dataGridView; }
            set { dataGridView = value; }
        }

        public object EditingControlFormattedValue
        {
            get { return Text; }
            set
            {
                if (value is string)
                {
                    Text = (string)value;
                }
            }
        }

        public int EditingControlRowIndex
        {
            get { return rowIndex; }
            set { rowIndex = value; }
        }

        public bool EditingControlValueChanged
        {
            get { return valueChanged; }
            set { valueChanged = value; }
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            // Only Escape is left to the grid so it can cancel the edit. Enter, Tab, arrows and
            // all other keys go to the control so the multiline box can use them.
            Keys key = keyData & Keys.KeyCode;
            if (key == Keys.Escape)
            {
                return false;
            }
            return true;
        }

        public Cursor EditingPanelCursor
        {
            get { return this.Cursor; }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            addNotesTextBox.Focus();
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return true; }
        }
        #endregion

        private void addNotesTextBox_TextChanged(object sender, EventArgs e)
        {
            valueChanged = true;
            // Marking the cell dirty tells the grid there is a pending value to commit when the
            // edit ends.
            EditingControlDataGridView.NotifyCurrentCellDirty(true);

            addNotesTextChanged();
        }

        /// <summary>
        /// Sets the short notes, update the RTF to contain the short notes at the bottom of the task notes.
        /// </summary>
        private void addNotesTextChanged()
        {
            // Example: notes "A" and typed "B" produce "A", a newline, then "B". No newline is
            // added when either side is empty.
            string noteString = String.Empty;

            if (!taskNote.OriginalText.Equals(String.Empty) && !addNotesTextBox.Text.Equals(String.Empty))
            {
                noteString = System.Environment.NewLine;
            }
            noteString += addNotesTextBox.Text;

            // Resetting first makes each call rebuild the preview from the original notes plus the
            // current box text.
            notesRichTextBox.Rtf = originalNotesRTF;
            notesRichTextBox.AppendText(noteString);

            taskNote.RTF = notesRichTextBox.Rtf;
            taskNote.AddText(noteString);
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            if (dataGridView != null)
            {
                dataGridView.EndEdit();
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            // Clearing fires TextChanged, which restores the original notes, so the edit then ends
            // with no added text.
            addNotesTextBox.Clear();
            if (dataGridView != null)
            {
                dataGridView.EndEdit();
            }
        }

        public void EditCellLocationChanged()
        {
            if (dataGridView != null)
            {
                UpdateSizeAndLocation();
            }
        }

        public void EditStarted()
        {
            if (dataGridView != null)
            {
                // The panel is moved into the grid's own controls so it can float over cells
                // beyond this control's bounds. It stays hidden until placed, then comes to the
                // front to draw over the cells.
                panel1.Visible = false;

                dataGridView.Controls.Add(panel1);
                UpdateSizeAndLocation();
                panel1.Visible = true;

                panel1.BringToFront();
                addNotesTextBox.Focus();
            }
        }

        private void UpdateSizeAndLocation()
        {
            // Expand when opened
            DataGridViewCell cell = dataGridView.CurrentCell;

            // Example: a cell whose right edge is at 300 gives width 300, capped at 400. In a grid
            // 500 high with the cell bottom at 200, the 300 pixels below exceed 150. The panel
            // then opens below with height max(80, min(200, 280)) = 200, right-aligned to the
            // cell.
            Rectangle cellLoc = dataGridView.GetCellDisplayRectangle(cell.ColumnIndex, cell.RowIndex, true);
            Rectangle dgvLoc = dataGridView.ClientRectangle;

            // Width always the same
            panel1.Width = Math.Min(cellLoc.Right, MaxWidth);

            // Adjust vertical placement based on whether there's room on the bottom of the DataGridView.
            if (dgvLoc.Bottom - cellLoc.Bottom > MinPreferredHeight || dgvLoc.Height > cellLoc.Top * 2)
            {
                // There's more room on the bottom.  
                panel1.Location = new Point(cellLoc.Right - panel1.Width, cellLoc.Bottom);
                panel1.Height = Math.Max(MinHeight, (int)Math.Min(MaxHeight, dgvLoc.Bottom - cellLoc.Bottom - BufferPadding)); // Expand down as large as possible.
            }
            else
            {
                // Position on top of the cell
                panel1.Height = (int)Math.Min(MaxHeight, cellLoc.Top - dgvLoc.Top - BufferPadding); // Expand up as large as possible.
                // Above the cell, height is the room between the cell top and grid top less
                // padding, and the panel's bottom edge meets the cell's top.
                panel1.Location = new Point(cellLoc.Right - panel1.Width, cellLoc.Top - panel1.Height);
            }
        }

        public void EditEnded()
        {
            panel1.Visible = false;
            if (dataGridView != null)
            {
                // Takes the floating panel back out of the grid's controls.
                dataGridView.Controls.Remove(panel1);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.addNotesTextBox = new System.Windows.Forms.TextBox();
            this.notesRichTextBox = new System.Windows.Forms.RichTextBox();
            this.addNoteslabel = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // addNotesTextBox
            // 
            this.addNotesTextBox.AcceptsReturn = true;
            this.addNotesTextBox.AcceptsTab = true;
            this.addNotesTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.addNotesTextBox.Location = new System.Drawing.Point(6, 122);
            this.addNotesTextBox.MaxLength = 5000;
            this.addNotesTextBox.Multiline = true;
            this.addNotesTextBox.Name = "addNotesTextBox";
            this.addNotesTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.addNotesTextBox.Size = new System.Drawing.Size(384, 52);
            this.addNotesTextBox.TabIndex = 1;
            this.addNotesTextBox.TextChanged += new System.EventHandler(this.addNotesTextBox_TextChanged);
            // 
            // notesRichTextBox
            // 
            this.notesRichTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.notesRichTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.notesRichTextBox.BackColor = System.Drawing.Color.White;
            this.notesRichTextBox.Location = new System.Drawing.Point(3, 3);
            this.notesRichTextBox.Name = "notesRichTextBox";
            this.notesRichTextBox.ReadOnly = true;
            this.notesRichTextBox.Size = new System.Drawing.Size(390, 97);
            this.notesRichTextBox.TabIndex = 4;
            this.notesRichTextBox.TabStop = false;
            this.notesRichTextBox.Text = "";
            // 
            // addNoteslabel
            // 
            this.addNoteslabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.addNoteslabel.AutoSize = true;
            this.addNoteslabel.Location = new System.Drawing.Point(6, 105);
            this.addNoteslabel.Name = "addNoteslabel";
            this.addNoteslabel.Size = new System.Drawing.Size(72, 13);
            this.addNoteslabel.TabIndex = 16;
            this.addNoteslabel.Text = "Add to Notes:";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.notesRichTextBox);
            this.panel1.Controls.Add(this.addNotesTextBox);
            this.panel1.Controls.Add(this.addNoteslabel);
            this.panel1.Controls.Add(this.okButton);
            this.panel1.Controls.Add(this.cancelButton);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(400, 200);
            this.panel1.TabIndex = 0;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.Location = new System.Drawing.Point(244, 177);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 20);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "Submit";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.Location = new System.Drawing.Point(319, 177);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 20);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "Clear";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // ProjectNotesControl
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Size = new System.Drawing.Size(245, 164);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
