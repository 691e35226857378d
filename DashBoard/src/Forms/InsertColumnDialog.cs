/*
 * Lets the user pick one column from a list. The constructor turns the given column names into
 * helper objects, drops null entries, sorts them by display name and fills the list box. Insert
 * stays disabled until an item is selected. Pressing Insert or double-clicking an item closes the
 * dialog with OK, and the caller then reads SelectedColumn.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DashBoard.Forms
{
    /// <summary>
    /// Picks one column to insert into a grid, listed by its (custom) header in alphabetical
    /// order.
    /// </summary>
    public class InsertColumnDialog : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label descriptionLabel;
        private ListBox columnsListBox;
        private Button okButton;
        private Button cancelButton;

        public InsertColumnDialog(DGVColumnsHelper.GetCustomColumnHeaderDeleg getCustomHeader, List<string> availableColumns)
        {
            InitializeComponent();
            ObraRo.GraphicsServices.FixScaling(this);
            this.Icon = ApplicationIcons.favicon;
            List<DGVColumnsHelper.ColumnHelper> columns = DGVColumnsHelper.TranslateColumnsToDisplay(getCustomHeader, availableColumns);
            // Null entries are removed before sorting, because the comparison reads ColDisplayName
            // from both sides.
            columns.RemoveAll(delegate(DGVColumnsHelper.ColumnHelper column) { return column == null; });
            // The sort uses the current culture and ignores case, so "cost" and "Cost" sort next
            // to each other.
            columns.Sort(delegate(DGVColumnsHelper.ColumnHelper a, DGVColumnsHelper.ColumnHelper b) { return string.Compare(a.ColDisplayName, b.ColDisplayName, StringComparison.CurrentCultureIgnoreCase); });
            // The list shows each item's ColDisplayName but keeps the helper object itself, so
            // SelectedColumn can cast SelectedItem straight back.
            columnsListBox.DisplayMember = "ColDisplayName";
            foreach (DGVColumnsHelper.ColumnHelper column in columns)
            {
                columnsListBox.Items.Add(column);
            }
            // Starts disabled because nothing is selected yet; the SelectedIndexChanged handler
            // enables it once an item is chosen.
            okButton.Enabled = false;
        }

        /// <summary>
        /// The column picked, or null.
        /// </summary>
        public DGVColumnsHelper.ColumnHelper SelectedColumn
        {
            get { return (DGVColumnsHelper.ColumnHelper)columnsListBox.SelectedItem; }
        }

        private void columnsListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            okButton.Enabled = columnsListBox.SelectedItem != null;
        }

        private void columnsListBox_DoubleClick(object sender, EventArgs e)
        {
            // Without a selection the double-click is ignored; with one, setting DialogResult
            // closes this modal dialog just as Insert does.
            if (columnsListBox.SelectedItem != null)
                DialogResult = DialogResult.OK;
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
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.columnsListBox = new System.Windows.Forms.ListBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.AutoSize = true;
            this.descriptionLabel.Location = new System.Drawing.Point(12, 9);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.TabIndex = 0;
            this.descriptionLabel.Text = "Select the column to insert:";
            // 
            // columnsListBox
            // 
            this.columnsListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.columnsListBox.IntegralHeight = false;
            this.columnsListBox.Location = new System.Drawing.Point(12, 29);
            this.columnsListBox.Name = "columnsListBox";
            this.columnsListBox.Size = new System.Drawing.Size(300, 300);
            this.columnsListBox.TabIndex = 1;
            this.columnsListBox.SelectedIndexChanged += new System.EventHandler(this.columnsListBox_SelectedIndexChanged);
            this.columnsListBox.DoubleClick += new System.EventHandler(this.columnsListBox_DoubleClick);
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(156, 339);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "Insert";
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(237, 339);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "Cancel";
            // 
            // InsertColumnDialog
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(324, 374);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.columnsListBox);
            this.Controls.Add(this.descriptionLabel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InsertColumnDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Insert Column";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
