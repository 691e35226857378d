using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DashBoard
{
    /// <summary>
    /// Text box with dropdown list, allowing multiple selection of list items.
    /// </summary>
    public class MultiSelectDropDownWithTextBox : Panel, IDataGridViewEditingControl, IDGVExternalEditingControl
    {
        /// <summary>
        /// Maximum width of drop down.
        /// </summary>
        private const int MaxWidth = 200;

        /// <summary>
        /// Minimum width of drop down.
        /// </summary>
        private const int MinWidth = 50;

        /// <summary>
        /// Maximum height of drop down.
        /// </summary>
        private const int MaxHeight = 200;

        /// <summary>
        /// Minimum height drop dpwn is allowed to deviate from the set height.
        /// </summary>
        private const int MinPreferredHeight = 80;

        /// <summary>
        /// Minimum height of drop down.
        /// </summary>
        private const int MinHeight = 20;

        /// <summary>
        /// Whether to modify text when the list selection changes.
        /// </summary>
        private bool modifyingText = false;

        /// <summary>
        /// Whether to modify the list when the text changes.
        /// </summary>
        private bool modifyingList = false;
        
        /// <summary>
        /// Allow text changes in text box.
        /// </summary>
        public bool AllowFreeText
        {
            get
            {
                return !textBox1.ReadOnly;
            }
            set
            {
                textBox1.ReadOnly = !value;
            }
        }

        /// <summary>
        /// Width of text box.
        /// </summary>
        public int TextBoxWidth
        {
            get { return textBox1.Width; }
            set { textBox1.Width = value; }
        }

        /// <summary>
        /// Height of text box.
        /// </summary>
        public int TextBoxHeight
        {
            get { return textBox1.Height; }
            set { textBox1.Height = value; }
        }

        /// <summary>
        /// Width of list box.
        /// </summary>
        public int ListBoxWidth
        {
            get { return listBox1.Width; }
            set { listBox1.Width = value; }
        }

        /// <summary>
        /// Height of list box.
        /// </summary>
        public int ListBoxHeight
        {
            get { return listBox1.Height; }
            set { listBox1.Height = value; }
        }

        /// <summary>
        /// Text to display in the text box.
        /// </summary>
        public override string Text
        {
            get
            {
                return textBox1.Text;
            }
            set
            {
                // When the change comes from the list, the text is written as given. Otherwise it
                // is parsed to check matching items and then rebuilt from the checked items, so
                // the box holds only item names, in list order.
                if (!modifyingList)
                {
                    // Set so that selection-change events raised while the list is being updated
                    // do not write the text back through listBox1_SelectedIndexChanged.
                    modifyingText = true;
                    listBox1.ClearSelected();
                    // Empty entries are dropped, and an entry of only spaces trims to empty and is
                    // skipped below. For example, "a, ,b" checks "a" and "b".
                    string[] parts = value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string part in parts)
                    {
                        string p = part.Trim();
                        if (!string.IsNullOrEmpty(p))
                        {
                            for (int i = 0; i < listBox1.Items.Count; i++)
                            {
                                // Check item if there is a match
                                if (p == listBox1.Items[i].ToString() && !listBox1.GetItemChecked(i))
                                {
                                    listBox1.SetItemChecked(i, true);
                                    break;
                                }
                            }
                        }
                    }
                    // Cleared before the text is written. Writing textBox1 raises only its
                    // TextChanged, not the list handler.
                    modifyingText = false;

                    // Update the text according to the items in the list box
                    textBox1.Text = GetTextFromList();
                }
                else
                    textBox1.Text = value;
            }
        }

        /// <summary>
        /// Items of drop down list.
        /// </summary>
        public List<object> Items
        {
            set
            {
                // Replacing the items drops every check. The text box is not rebuilt here.
                listBox1.Items.Clear();
                listBox1.Items.AddRange(value.ToArray());
            }
        }

        /// <summary>
        /// Constructor of class.
        /// </summary>
        public MultiSelectDropDownWithTextBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the text box font.
        /// </summary>
        /// <param name="dataGridViewCellStyle">DataGridViewCellStyle with the font definition.</param>
        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Child controls with no font of their own take the panel's font.
            this.Font = dataGridViewCellStyle.Font;
        }

        /// <summary>
        /// DataGridView the text box editor is connected to.
        /// </summary>
        public DataGridView EditingControlDataGridView
        {
            get
            {
                return dataGridView;
            }
            set
            {
                dataGridView=value;
            }
        }

        /// <summary>
        /// Gets and sets the text of the text box.
        /// </summary>
        public object EditingControlFormattedValue
        {
            get
            {
                return Text;
            }
            set
            {
                // Non-string values are ignored and the text stays as it was.
                if (value is string)
                    Text = (string)value;
            }
        }

        /// <summary>
        /// Row within DataGridView.
        /// </summary>
        public int EditingControlRowIndex
        {
            get
            {
                return rowIndex;
            }
            set
            {
                rowIndex = value;
            }
        }

        /// <summary>
        /// DataGridView row.
        /// </summary>
        private int rowIndex;

        /// <summary>
        /// Indicates if value has been changed.
        /// </summary>
        public bool EditingControlValueChanged
        {
            get
            {
                return valueChanged;
            }
            set
            {
                valueChanged = value;
            }
        }

        /// <summary>
        /// Flag value has changed.
        /// </summary>
        private bool valueChanged;

        /// <summary>
        /// Determines if key pressed should be handled by dropdown list box.
        /// </summary>
        /// <param name="keyData">Key data of the pressed key.</param>
        /// <param name="dataGridViewWantsInputKey">Not used.</param>
        /// <returns>True for special keys where the dropdown should be visible.</returns>
        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            // The modifier bits are masked off, so Shift+Down and similar keys count too. These
            // navigation keys stay with the editor instead of moving the grid's current cell.
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Prior:
                case Keys.Next:
                case Keys.End:
                case Keys.Home:
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Gets the current cursor of the control.
        /// </summary>
        public Cursor EditingPanelCursor
        {
            get { return this.Cursor; }
        }

        /// <summary>
        /// Gets the value formatted for a text box.
        /// </summary>
        /// <param name="context">Current data context.</param>
        /// <returns>Text box content.</returns>
        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context )
        {
            return EditingControlFormattedValue;
        }

        /// <summary>
        /// Prepares a cell of the DataGridView for editing.
        /// No further action is needed.
        /// </summary>
        /// <param name="selectAll"></param>
        public void PrepareEditingControlForEdit(bool selectAll)
        {
            // not used
        }

        /// <summary>
        /// Returns if the drop down list should be moved when the value changed.
        /// </summary>
        public bool RepositionEditingControlOnValueChange
        {
            get { return true; }
        }

        /// <summary>
        /// Called when the text is changed.
        /// Sets value changed flag to true and notifies the DataGridView that it should update.
        /// </summary>
        /// <param name="sender">Sending object, ignored.</param>
        /// <param name="e">Event parameter, ignored.</param>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            // Every write to textBox1 lands here, including writes from the Text setter, so the
            // cell is marked dirty whenever the text is set.
            valueChanged = true;
            if (this.EditingControlDataGridView != null)
                this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
        }

        /// <summary>
        /// Called when the selection in the list changed.
        /// Updates the text from the checked list items.
        /// </summary>
        /// <param name="sender">Sending object, ignored.</param>
        /// <param name="e">Event parameter, ignored.</param>
        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!modifyingText)
            {
                // Makes the Text setter take its direct branch, so text built from the list is not
                // parsed back into the list.
                modifyingList = true;
                Text = GetTextFromList();
                modifyingList = false;
            }
        }

        /// <summary>
        /// Creates the comma separated string from the items in the list.
        /// </summary>
        /// <returns>Comma separated items.</returns>
        private string GetTextFromList()
        {
            SeparatorList<string> text = new SeparatorList<string>();
            // Checked items are read in list order, not in the order the user checked them.
            for (int i = 0; i < listBox1.CheckedItems.Count; i++)
            {
                text.Add(listBox1.CheckedItems[i].ToString());
            }

            return text.ToString();
        }
        /// <summary>
        /// DataGridView to link this editor to.
        /// </summary>
        private DataGridView dataGridView;

        /// <summary>
        /// Called when the Location of the cell has changed.
        /// Updates its size and location.
        /// </summary>
        public void EditCellLocationChanged()
        {
            if (dataGridView != null)
                UpdateSizeAndLocation();
        }

        /// <summary>
        /// Called when editing starts.
        /// Adds the drop down list to the DataGridView, updates its size and brings the control to the front.
        /// </summary>
        public void EditStarted()
        {
            if (dataGridView != null)
            {
                // Adding listBox1 to the grid's controls takes it out of this panel. The list can
                // then extend past the cell and be drawn over the grid. The panel stays hidden
                // while the list is moved and sized.
                this.Visible = false;
                dataGridView.Controls.Add(listBox1);
                UpdateSizeAndLocation();
                this.Visible = true;
                // Keeps the list above the grid's other child controls.
                listBox1.BringToFront();
            }
        }

        /// <summary>
        /// Updates size and location of the list box to the current cell.
        /// </summary>
        private void UpdateSizeAndLocation()
        {
            DataGridViewCell cell = dataGridView.CurrentCell;
            // The rectangle is clipped to the visible part of the cell.
            Rectangle cellDisplayRect = dataGridView.GetCellDisplayRectangle(cell.ColumnIndex, cell.RowIndex, true);
            Rectangle clientRect = dataGridView.ClientRectangle;

            // get maximum text width
            int width = Math.Max(cellDisplayRect.Width, MinWidth);
            // Each item is measured with an autosized label placed on the grid, so it uses the
            // grid's font. For example, a 30 px cell starts at 50 (MinWidth), and a 130 px label
            // then widens it to 140.
            using (Label testLabel = new Label())
            {
                dataGridView.Controls.Add(testLabel);
                testLabel.AutoSize = true;
                for (int i = 0; i < listBox1.Items.Count; i++)
                {
                    testLabel.Text = listBox1.Items[i].ToString();
                    if (testLabel.Width > width)
                        width = testLabel.Width + 10;
                }
                dataGridView.Controls.Remove(testLabel);
            }

            // Show the list beneath the cell if the cell is completely in view.
            listBox1.Width = Math.Min(cellDisplayRect.Right, width);

            // 15 is used only when the list is empty, and maxHeight is then 10. With 12 items of
            // 15 px, maxHeight is min(200, 190) = 190.
            int itemHeight = 15;
            if (listBox1.Items.Count > 0)
                itemHeight = listBox1.GetItemHeight(0);
            int maxHeight = Math.Min(MaxHeight, listBox1.Items.Count * itemHeight + 10);

            // The list opens below the cell when the space below exceeds min(maxHeight, 80), or
            // when the cell's top is in the upper half of the client area. Otherwise it opens
            // above.
            if (clientRect.Bottom - cellDisplayRect.Bottom > Math.Min(maxHeight, MinPreferredHeight) || clientRect.Height > cellDisplayRect.Top * 2)
            {
                listBox1.Location = new Point(cellDisplayRect.Right - listBox1.Width, cellDisplayRect.Bottom);
                // 80% of the space below, at least 20 and at most maxHeight. For example, 150 px
                // below and maxHeight 190 give 120.
                listBox1.Height = Math.Max(MinHeight, (int)Math.Min(maxHeight, (clientRect.Bottom - cellDisplayRect.Bottom) * 0.8));
            }
            else
            {
                // Height is set before location because the top edge is computed from it. This
                // branch applies no MinHeight floor.
                listBox1.Height = (int)Math.Min(maxHeight, (cellDisplayRect.Top - clientRect.Top ) * 0.8);
                listBox1.Location = new Point(cellDisplayRect.Right - listBox1.Width, cellDisplayRect.Top - listBox1.Height);
                
            }
        }

        /// <summary>
        /// Is called when editing is ended.
        /// Hides the drop down list.
        /// </summary>
        public void EditEnded()
        {
            this.Visible = false;
            // The list stays among the grid's controls until editing ends. Removing it here does
            // not return it to this panel.
            if (dataGridView != null)
                dataGridView.Controls.Remove(listBox1);
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Disposes of component resources.
        /// </summary>
        /// <param name="disposing">If true, disposes of managed and unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes the components in the control.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.listBox1 = new System.Windows.Forms.CheckedListBox();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox1.Location = new System.Drawing.Point(0, 0);
            this.textBox1.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(245, 20);
            this.textBox1.TabIndex = 0;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // listBox1
            // 
            this.listBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listBox1.CheckOnClick = true;
            this.listBox1.FormattingEnabled = true;
            this.listBox1.IntegralHeight = false;
            this.listBox1.Location = new System.Drawing.Point(0, 21);
            this.listBox1.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
            this.listBox1.Name = "listBox1";
            this.listBox1.ScrollAlwaysVisible = true;
            this.listBox1.Size = new System.Drawing.Size(245, 143);
            this.listBox1.TabIndex = 1;
            this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
            // 
            // MultiSelectDropDownWithTextBox
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.textBox1);
            this.Size = new System.Drawing.Size(245, 164);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// Displayed text box.
        /// </summary>
        private TextBox textBox1;
        /// <summary>
        /// Drop down list.
        /// </summary>
        private CheckedListBox listBox1;
    }
}
