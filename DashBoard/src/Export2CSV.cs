using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Logging = ObraRo.Logging;

namespace DashBoard
{
    /// <summary>
    /// The export dialog writing CSV files instead of a workbook. The data sets are chosen and
    /// written out as in the Excel export; the first goes to the file chosen, each further one to
    /// a file beside it named after its "File name" box.
    /// </summary>
    public class Export2CSV : Export2Excel, IExportData
    {
        public Export2CSV()
        {
            ShowAsCSVExport();
        }

        public new void PerformExport()
        {
            string path = ExportFileName;
            if (string.IsNullOrEmpty(path))
            {
                MessageBox.Show(this, "Please select a filename to export into.", "Export Failed", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            List<KeyValuePair<string, string>> tables = GetOutputTables();
            if (tables.Count == 0)
            {
                MessageBox.Show(this, "There was no data to export.", "Export Failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string message = "Exports completed:";
            for (int i = 0; i < tables.Count; i++)
            {
                string file = i == 0 ? path : GetTableFileName(path, tables[i].Key);
                try
                {
                    File.WriteAllText(file, tables[i].Value);
                    message += Environment.NewLine + Environment.NewLine + "- " + file;
                }
                catch (Exception ex)
                {
                    Logging.Log(ex);
                    message += Environment.NewLine + Environment.NewLine + "- " + file + " failed: " + ex.Message;
                }
            }
            MessageBox.Show(this, message, "Export Completed", MessageBoxButtons.OK, MessageBoxIcon.Information);
            StoreSettings();
        }

        /// <summary>
        /// plan.csv and "Resources" give "plan Resources.csv" in the same folder.
        /// </summary>
        private static string GetTableFileName(string path, string name)
        {
            string extension = Path.GetExtension(path);
            if (string.IsNullOrEmpty(extension)) extension = ".csv";
            return Path.Combine(Path.GetDirectoryName(Path.GetFullPath(path)), Path.GetFileNameWithoutExtension(path) + " " + name + extension);
        }
    }
}
