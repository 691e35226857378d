/*
 * Shows rows of a table with Bugzilla-style columns in a grid derived from
 * QuickDataGridViewGTableControl, colouring each row by its status and resolution and sorting the
 * two date columns itself. Initialize sets every column to programmatic sorting, so the grid does
 * not sort columns by itself and ordering is left to code. For BGZOpened and BGZChanged, SortRows
 * rebuilds CurrentData from OriginalData in date order; any other column is passed to the base
 * sort. SetRowStyle reads values from CurrentData by column name and does nothing while
 * CurrentData is null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ObraRo;

namespace DashBoard
{
    public class QuickDataGridViewBugzillaControl : QuickDataGridViewGTableControl
    {
        private IContainer components;

        /// <summary>
        /// Disposes the component container only when called with disposing true, then always lets
        /// the base class release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Turns off cell tooltips and sets a default size, wrapped in BeginInit/EndInit and
        /// SuspendLayout/ResumeLayout so the changes are applied as one batch.
        /// </summary>
        private void InitializeComponent()
        {
            ((ISupportInitialize)(this)).BeginInit();
            SuspendLayout();
            ShowCellToolTips = false;
            Size = new System.Drawing.Size(474, 238);
            ((ISupportInitialize)(this)).EndInit();
            ResumeLayout(false);
        }

        #region CONSTRUCTORS 

        public QuickDataGridViewBugzillaControl():base()
        {
            InitializeComponent();
        }

        #endregion

        public override void Initialize(DGVColumnsHelper.DefaultColumnSets SetEnum, List<string> DefaultColumns)
        {
            // The base runs first, so the loop below changes the sort mode of the columns as the
            // base leaves them.
            base.Initialize(SetEnum, DefaultColumns);
            // set column sortmodes to programmatic to use custom sort function for datasort
            foreach (DataGridViewColumn col in Columns)
            {
                col.SortMode = DataGridViewColumnSortMode.Programmatic;
            }
        }

        protected override void SetRowStyle(int row)
        {
            DataRow rowItem = (DataRow)GetRowItem(row);
            if (CurrentData == null)
            {
                return;
            }
            string text2;

            // The NEW colour is the default: a row keeps it when there is no BGZStatus column,
            // when the status matches no branch below, or when it is RESOLVED but there is no
            // BGZResolution column.
            QuickRowStyles[row].BackgroundColor = Properties.Settings.Default.BugzillaNewColor;

            if (CurrentData.Columns.Contains("BGZStatus"))
            {
                int ind = CurrentData.Columns.IndexOf("BGZStatus");
                text2 = rowItem[ind].ToString();

                // Statuses are matched by exact, case-sensitive string equality, so for example
                // "Assigned" matches nothing and keeps the default colour.
                if (text2 == "NEW")
                {
                    QuickRowStyles[row].BackgroundColor = Properties.Settings.Default.BugzillaNewColor;
                    return;
                }
                else if (text2 == "ASSIGNED")
                {
                    QuickRowStyles[row].BackgroundColor = Properties.Settings.Default.BugzillaAssignedColor;
                    return;
                }
                else if (text2 == "REOPENED")
                {
                    QuickRowStyles[row].BackgroundColor = Properties.Settings.Default.BugzillaReopenedColor;
                    return;
                }
                else if (text2 == "RESOLVED")
                {
                    // For RESOLVED rows the colour comes from the resolution rather than the
                    // status.
                    if (CurrentData.Columns.Contains("BGZResolution"))
                    {
                        ind = CurrentData.Columns.IndexOf("BGZResolution");
                        var text = rowItem[ind].ToString();
                        if (text == "FIXED")
                        {
                            QuickRowStyles[row].BackgroundColor = Properties.Settings.Default.BugzillaFixedColor;
                        }
                        else if (text == "INVALID")
                        {
                            QuickRowStyles[row].BackgroundColor = Properties.Settings.Default.BugzillaInvalidColor;
                        }
                        else if (text == "WONTFIX")
                        {
                            QuickRowStyles[row].BackgroundColor = Properties.Settings.Default.BugzillaWontFixColor;
                        }
                        else if (text == "LATER")
                        {
                            QuickRowStyles[row].BackgroundColor = Properties.Settings.Default.BugzillaLaterColor;
                        }
                        else if (text == "REMIND")
                        {
                            // REMIND uses the same colour as LATER.
                            QuickRowStyles[row].BackgroundColor = Properties.Settings.Default.BugzillaLaterColor;
                        }
                        else if (text == "WORKSFORME")
                        {
                            QuickRowStyles[row].BackgroundColor = Properties.Settings.Default.BugzillaWorksForMeColor;
                        }
                        else if (text == "DUPLICATE")
                        {
                            QuickRowStyles[row].BackgroundColor = Properties.Settings.Default.BugzillaDuplicateColor;
                        }
                        else
                        {
                            // Any other resolution, including an empty one, gets the FIXED colour.
                            QuickRowStyles[row].BackgroundColor = Properties.Settings.Default.BugzillaFixedColor;
                        }
                        return;
                    }
                }
                else if (text2 == "CLOSED")
                {
                    QuickRowStyles[row].BackgroundColor = Properties.Settings.Default.BugzillaClosedColor;
                    return;
                }
                else if (text2 == "VERIFIED")
                {
                    QuickRowStyles[row].BackgroundColor = Properties.Settings.Default.BugzillaVerifiedColor;
                    return;
                }
            }
        }

        /// <summary>
        /// Sorts the two date columns by their parsed dates instead of by their text, which would
        /// not give date order.
        /// </summary>
        protected override void SortRows(DataGridViewColumn column)
        {
            if (column.DataPropertyName == "BGZOpened" || column.DataPropertyName == "BGZChanged")
            {
                // Implement sorting for Dates in CurrentData based on Original Data
                string columnName = column.DataPropertyName;

                DataRow[] originalRows = new DataRow[CurrentData.Rows.Count];
                // Rows are copied from OriginalData rather than CurrentData, so each date sort
                // works from the rows in OriginalData.
                OriginalData.Rows.CopyTo(originalRows, 0);
                List <DataRow> sorted = new List<DataRow>(originalRows);

                // SortDirection is read inside the comparison, so each sort uses the current
                // direction. For example, with 2020-01-01 and 2021-01-01 both parsed, ascending
                // returns a negative value and puts 2020 first, while descending swaps the
                // operands and puts 2021 first.
                sorted.Sort(delegate(DataRow row1, DataRow row2)
                        {
                            DateTime dat1, dat2;
                            bool val1 = DateTimeServices.ParseDateTime(row1[columnName].ToString(), out dat1);
                            bool val2 = DateTimeServices.ParseDateTime(row2[columnName].ToString(), out dat2);
                            if (val1 && val2)
                            {
                                if (SortDirection == ListSortDirection.Ascending)
                                {
                                    return dat1.CompareTo(dat2);
                                }
                                else
                                {
                                    return dat2.CompareTo(dat1);
                                }
                            }
                            // A row whose date does not parse is placed after every row with a date,
                            // and compares equal to other such rows. List.Sort is not stable, so
                            // their order among themselves is not defined.
                            if (val1 != val2)
                            {
                                return val1 ? -1 : 1;
                            }
                            return 0;
                        });

                // The rebuilt table copies the column names of CurrentData but types every column
                // as string.
                DataTable dt = new DataTable();
                foreach (DataColumn col in CurrentData.Columns)
                {
                    dt.Columns.Add(new DataColumn(col.ColumnName, typeof(string)));
                }
                foreach (DataRow row in sorted)
                {
                    // Values are loaded by position from OriginalData rows. Passing true accepts
                    // the changes, so each row is added in the Unchanged state.
                    dt.LoadDataRow(row.ItemArray, true);

                }

                // Replacing CurrentData with the rebuilt table is what shows the new order.
                CurrentData = dt;
                return;
            }
            else
            {

                base.SortRows(column);
            }
        }
    }
}
