/*
 * A setup page that fills a checked list from the available column names, ticking the ones
 * currently shown. GetSelectedColumns reads the ticked names back in list order. Each entry's text
 * comes from DGVColumnsHelper.TranslateColumnToDisplay with the caller's custom-header delegate,
 * or is the raw name if that gives nothing. Every edit (tick, move or Default) calls the base
 * class's SomethingChanged. Default rebuilds the list from DGVColumnsHelper.GetColumns for the
 * column set given to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DashBoard
{
    /// <summary>
    /// A configure page listing the columns a grid can show. Ticked columns are shown, in list
    /// order; Move up/down reorders them and Default goes back to the grid's default column set.
    /// </summary>
    public class MonitorColumnsSetupControl : SetupBaseControl
    {
        private System.ComponentModel.IContainer components = null;
        private TabControl tabControl1;
        public TabPage tabPage1;
        private CheckedListBox columnsCheckedListBox;
        private Button upButton;
        private Button downButton;
        private Button defaultButton;
        private Label descriptionLabel;

        /// <summary>
        /// The delegate and the default set are kept so that later CreateItem and Default calls can
        /// use them after construction.
        /// </summary>
        private DGVColumnsHelper.GetCustomColumnHeaderDeleg getCustomHeader;
        private DGVColumnsHelper.DefaultColumnSets defaultColumnSet;
        /// <summary>
        /// The full set of columns; FillList never lists a column outside it.
        /// </summary>
        private List<string> availableColumns;

        /// <summary>
        /// One entry of the list: the column's name, shown by its (custom) header.
        /// </summary>
        private class ColumnItem
        {
            public string Name;
            public string DisplayName;

            public override string ToString()
            {
                return DisplayName;
            }
        }

        public MonitorColumnsSetupControl(DGVColumnsHelper.GetCustomColumnHeaderDeleg getCustomHeader, DGVColumnsHelper.DefaultColumnSets defaultColumnSet,
            List<string> availableColumns, List<string> currentColumns)
        {
            InitializeComponent();
            this.getCustomHeader = getCustomHeader;
            this.defaultColumnSet = defaultColumnSet;
            this.availableColumns = availableColumns;
            FillList(currentColumns);
        }

        /// <summary>
        /// The ticked columns in list order.
        /// </summary>
        public List<string> GetSelectedColumns()
        {
            List<string> columns = new List<string>();
            // CheckedItems follow display order, so an item's position in the list decides the
            // column order.
            foreach (ColumnItem item in columnsCheckedListBox.CheckedItems)
            {
                columns.Add(item.Name);
            }
            return columns;
        }

        /// <summary>
        /// The shown columns come first in their order, then the others sorted by header.
        /// </summary>
        private void FillList(List<string> shownColumns)
        {
            columnsCheckedListBox.BeginUpdate();
            columnsCheckedListBox.Items.Clear();
            List<ColumnItem> others = new List<ColumnItem>();
            foreach (string column in shownColumns)
            {
                // A current column that is not in availableColumns is dropped.
                if (availableColumns.Contains(column))
                    columnsCheckedListBox.Items.Add(CreateItem(column), true);
            }
            foreach (string column in availableColumns)
            {
                // With available [A, B, C, D] and shown [C, A], the list becomes C and A ticked,
                // then B and D unticked, sorted by header.
                if (!shownColumns.Contains(column))
                    others.Add(CreateItem(column));
            }
            // Headers are compared case-insensitively under the current culture.
            others.Sort(delegate(ColumnItem a, ColumnItem b) { return string.Compare(a.DisplayName, b.DisplayName, StringComparison.CurrentCultureIgnoreCase); });
            foreach (ColumnItem item in others)
            {
                columnsCheckedListBox.Items.Add(item, false);
            }
            columnsCheckedListBox.EndUpdate();
        }

        private ColumnItem CreateItem(string column)
        {
            ColumnItem item = new ColumnItem();
            item.Name = column;
            DGVColumnsHelper.ColumnHelper helper = DGVColumnsHelper.TranslateColumnToDisplay(getCustomHeader, column);
            // A null helper leaves the raw column name as the display text.
            item.DisplayName = helper != null ? helper.ColDisplayName : column;
            return item;
        }

        private void MoveSelected(int offset)
        {
            int index = columnsCheckedListBox.SelectedIndex;
            int target = index + offset;
            // Moves work across the whole list, ticked or not. Up on index 0 gives a target of -1
            // and does nothing.
            if (index < 0 || target < 0 || target >= columnsCheckedListBox.Items.Count)
                return;
            object item = columnsCheckedListBox.Items[index];
            // The check state is read before removal, because an item inserted again starts
            // unticked; it is then restored at the target.
            bool isChecked = columnsCheckedListBox.GetItemChecked(index);
            columnsCheckedListBox.Items.RemoveAt(index);
            columnsCheckedListBox.Items.Insert(target, item);
            columnsCheckedListBox.SetItemChecked(target, isChecked);
            // Keeps the moved item selected, so repeated clicks keep moving it.
            columnsCheckedListBox.SelectedIndex = target;
            SomethingChanged();
        }

        private void upButton_Click(object sender, EventArgs e)
        {
            MoveSelected(-1);
        }

        private void downButton_Click(object sender, EventArgs e)
        {
            MoveSelected(1);
        }

        private void defaultButton_Click(object sender, EventArgs e)
        {
            FillList(DGVColumnsHelper.GetColumns(defaultColumnSet));
            SomethingChanged();
        }

        /// <summary>
        /// ItemCheck is raised before the new state is stored, so CheckedItems here still shows the
        /// old ticks.
        /// </summary>
        private void columnsCheckedListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            SomethingChanged();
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
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.columnsCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.upButton = new System.Windows.Forms.Button();
            this.downButton = new System.Windows.Forms.Button();
            this.defaultButton = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.descriptionLabel);
            this.tabPage1.Controls.Add(this.columnsCheckedListBox);
            this.tabPage1.Controls.Add(this.upButton);
            this.tabPage1.Controls.Add(this.downButton);
            this.tabPage1.Controls.Add(this.defaultButton);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(552, 374);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Columns";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.AutoSize = true;
            this.descriptionLabel.Location = new System.Drawing.Point(8, 8);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.TabIndex = 0;
            this.descriptionLabel.Text = "Tick the columns to show, and move them into the order they should appear in:";
            // 
            // columnsCheckedListBox
            // 
            this.columnsCheckedListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.columnsCheckedListBox.CheckOnClick = true;
            this.columnsCheckedListBox.IntegralHeight = false;
            this.columnsCheckedListBox.Location = new System.Drawing.Point(8, 28);
            this.columnsCheckedListBox.Name = "columnsCheckedListBox";
            this.columnsCheckedListBox.Size = new System.Drawing.Size(440, 338);
            this.columnsCheckedListBox.TabIndex = 1;
            this.columnsCheckedListBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.columnsCheckedListBox_ItemCheck);
            // 
            // upButton
            // 
            this.upButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.upButton.Location = new System.Drawing.Point(458, 28);
            this.upButton.Name = "upButton";
            this.upButton.Size = new System.Drawing.Size(86, 23);
            this.upButton.TabIndex = 2;
            this.upButton.Text = "Move up";
            this.upButton.Click += new System.EventHandler(this.upButton_Click);
            // 
            // downButton
            // 
            this.downButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.downButton.Location = new System.Drawing.Point(458, 57);
            this.downButton.Name = "downButton";
            this.downButton.Size = new System.Drawing.Size(86, 23);
            this.downButton.TabIndex = 3;
            this.downButton.Text = "Move down";
            this.downButton.Click += new System.EventHandler(this.downButton_Click);
            // 
            // defaultButton
            // 
            this.defaultButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.defaultButton.Location = new System.Drawing.Point(458, 100);
            this.defaultButton.Name = "defaultButton";
            this.defaultButton.Size = new System.Drawing.Size(86, 23);
            this.defaultButton.TabIndex = 4;
            this.defaultButton.Text = "Default";
            this.defaultButton.Click += new System.EventHandler(this.defaultButton_Click);
            // 
            // MonitorColumnsSetupControl
            // 
            this.Controls.Add(this.tabControl1);
            this.Name = "MonitorColumnsSetupControl";
            this.Size = new System.Drawing.Size(560, 400);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
