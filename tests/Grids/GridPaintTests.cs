using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DashBoard;
using Xunit;

namespace Tests.Grids
{
    public class GridPaintTests
    {
        /// <summary>
        /// Two tables built from the same column templates; once the second is closed, the first
        /// still paints its headers (the task ID header among them) and goes on to its rows.
        /// </summary>
        [Fact]
        public void TableStillPaintsAfterAnotherTableFromTheSameTemplatesIsClosed()
        {
            List<string> columns = DGVColumnsHelper.GetColumns(DGVColumnsHelper.DefaultColumnSets.DEFAULT_PROJECT_COLUMNS);
            using (Form form = new Form { Size = new Size(1600, 300) })
            using (QuickDataGridViewProjectControl tasks = new QuickDataGridViewProjectControl { Dock = DockStyle.Fill })
            {
                form.Controls.Add(tasks);
                form.Show();
                tasks.Initialize(DGVColumnsHelper.DefaultColumnSets.DEFAULT_PROJECT_COLUMNS, columns);
                using (QuickDataGridViewProjectControl other = new QuickDataGridViewProjectControl())
                    other.Initialize(DGVColumnsHelper.DefaultColumnSets.DEFAULT_PROJECT_COLUMNS, columns);

                List<int> headers = new List<int>();
                tasks.CellPainting += (s, e) => { if (e.RowIndex == -1) headers.Add(e.ColumnIndex); };
                using (Bitmap bitmap = new Bitmap(tasks.Width, tasks.Height))
                    tasks.DrawToBitmap(bitmap, new Rectangle(Point.Empty, tasks.Size));
                Assert.Contains(tasks.Columns["TaskID"].Index, headers);
                Assert.Contains(tasks.Columns["TaskName"].Index, headers);
            }
        }
    }
}
