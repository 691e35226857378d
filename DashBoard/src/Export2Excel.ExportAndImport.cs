  /*
   * Turns the prepared project data (tasks, resources, task and resource timephased values, and
   * change history) into delimited text, then loads it into an Excel workbook through COM interop.
   * OutputItem and OutputTimephasedItem append escaped, qualified fields to the shared
   * OutputCSVText builder, and GetItemColor picks a fill color per row. PerformExport writes each
   * prepared string to its own temporary .csv file and queues a TABLEINFORMATION in Tables. It
   * then calls Import2Excel, which reads each file back with the LumenWorks CsvReader and writes
   * it row by row into a named sheet with row colors and a named range. The button handler may
   * first fetch change history asynchronously from serverFacade; the export then continues by
   * raising DoExport or by closing the dialog with OK.
   */
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Drawing;
  using System.IO;
  using System.Windows.Forms;
  using MelnoTia.LiveProject.Localization;
  using ObraRo;
  using LumenWorks.Framework.IO.Csv;
  using Microsoft.Office.Interop.Excel;
  
  namespace DashBoard
  {
      public partial class Export2Excel : System.Windows.Forms.Form, IExportData
      {
          #region Helper Functions
  
          /// <summary>
          /// Colors are only resolved when the custom-colors option is checked and the item is a
          /// DMBase; otherwise the result is Color.Empty. The order is: first matching custom rule,
          /// then (only if UseLPColors) the first matching viewer rule, then the item's own
          /// GetColor. For example, with no custom rule matching, UseLPColors true, a non-null
          /// viewer rule list with no match and viewerInheritsDefaultColors false, the result is
          /// Color.Empty.
          /// </summary>
          private System.Drawing.Color GetItemColor(IMailTemplateObject item)
          {
              // Process colors
              if ((useCustomColorsRadioButton.Checked) && (item is DMBase))
              {
                  // Check for custom rules
                  foreach (CustomColorRule rule in colorRules)
                  {
                      // Rules are checked in list order, so an earlier enabled rule wins over any
                      // later one that would also match.
                      if (rule.RuleEnabled && rule.Evaluate((DMBase)item))
                      {
                          return rule.Color;
                      }
                  }
  
                  // Check if Viewer had a valid color, use it
                  if (UseLPColors)
                  {
                      // A null list and an empty list behave differently: null falls straight to
                      // the item's color, while an empty list gives the item's color only when
                      // viewerInheritsDefaultColors is set.
                      if (viewerColorRules != null)
                      {
                          foreach (CustomColorRule rule in viewerColorRules)
                          {
                              if (rule.RuleEnabled && rule.Evaluate((DMBase)item))
                              {
                                  return rule.Color;
                              }
                          }
  
                          // If the viewer has a defined rule
                          if (viewerInheritsDefaultColors)
                          {
                              return item.GetColor();
                          }
                      }
                      else
                      {
                          // Custom color rules not defined, use item's color
                          return item.GetColor();
                      }
                  }
              }
              // Import2Excel treats Color.Empty as "no fill" and resets the row interior to
              // xlColorIndexNone.
              return System.Drawing.Color.Empty;
          }
  
          /// <summary>
          /// Appends one field per used column, each wrapped in the text qualifier and followed by
          /// the delimiter, so a row ends with a trailing delimiter and no line break; the caller
          /// supplies row ends. With a backslash escape, a double-quote qualifier and a comma
          /// delimiter, the value a"b,c is written as "a\"b\,c",.
          /// </summary>
          private void OutputItem(System.Collections.Generic.List<UsedColumn> UsedColumns, IMailTemplateObject item, string textQualifier, string delimiter)
          {
              // The escaped forms are built once per call and reused for every column of the item.
              string escapedEscapeString = EscapeString + EscapeString;
              string escapedTextQualifier = EscapeString + textQualifier;
              string escapedDelimiter = EscapeString + delimiter;
  
              foreach (UsedColumn column in UsedColumns)
              {
                  string output = item.GetValue(column.ColName);
  
                  // Only the TaskName column is indented. The cast to DMPTask means this option
                  // requires task items when the checkbox is on.
                  if (maintainOutlineIndentCheckBox.Checked && item.GetColumn(column.ColName).ColName == "TaskName")
                  {
                      string indent = string.Empty;
                      // Adds five spaces per outline level above the first: a level-3 task runs
                      // the loop for il = 1 and 2, giving ten spaces.
                      for (int il = 1; il < ((DMPTask)item).TaskOutlineLevel; il++)
                      {
                          indent += "     ";
                      }
                      output = indent + output;
                  }
                  // The escape string is doubled first, so the escape characters inserted by the
                  // next two replacements are not doubled again.
                  output = output.Replace(EscapeString, escapedEscapeString);
                  output = output.Replace(textQualifier, escapedTextQualifier);
                  output = output.Replace(delimiter, escapedDelimiter);
                  OutputCSVText.Append(string.Format("{0}{1}{0}{2}", textQualifier, output, delimiter));
              }
          }
  
          /// <summary>
          /// Uses the task zoom, step count and From/To range, so task timephased rows get the task
          /// period columns.
          /// </summary>
          private void OutputTaskTimephasedItem(bool includeColumnInfo, System.Collections.Generic.List<UsedColumn> itemColumns, UsedColumn column, IMailTemplateObject item, string textQualifier, string delimiter)
          {
              OutputTimephasedItem(includeColumnInfo, itemColumns, column, item, textQualifier, delimiter, TaskTPDateHeaderZoom, TaskTPDateHeaderZoomUnits, TaskTPFrom, TaskTPTo);
          }
  
          /// <summary>
          /// Same as the task variant but with the resource zoom, step count and From/To range.
          /// </summary>
          private void OutputResourceTimephasedItem(bool includeColumnInfo, List<UsedColumn> itemColumns, UsedColumn column, IMailTemplateObject item, string textQualifier, string delimiter)
          {
              OutputTimephasedItem(includeColumnInfo, itemColumns, column, item, textQualifier, delimiter, ResourceTPDateHeaderZoom, ResourceTPDateHeaderZoomUnits, ResourceTPFrom, ResourceTPTo);
          }
  
          /// <summary>
          /// Writes one row in three parts. First come the item's columns, left empty when
          /// includeColumnInfo is false so that follow-up rows stay aligned under the same
          /// headings. Next comes the column display name as a label field when headers are
          /// included. Last comes one field per period. Each period runs from workingTime to
          /// AddToPeriod(zoom, workingTime, units); with a one-day step and a three-day range,
          /// three period fields are written.
          /// </summary>
          private void OutputTimephasedItem(bool includeColumnInfo, List<UsedColumn> itemColumns, UsedColumn column, IMailTemplateObject item, string textQualifier, string delimiter, GanttInterfaceHelperClass.ZOOMUNIT zoom, int units, DateTime from, DateTime to)
          {
              string escapedEscapeString = EscapeString + EscapeString;
              string escapedTextQualifier = EscapeString + textQualifier;
              string escapedDelimiter = EscapeString + delimiter;
              // Assignments get a fixed five-space indent on their name column, unlike OutputItem,
              // which indents by outline level.
              bool maintainIndent = (item is DMPAssignment && maintainOutlineIndentCheckBox.Checked);
              
              foreach (UsedColumn itemColumn in itemColumns)
              {
                  string itemvalue = string.Empty;
  
                  // When false, itemvalue stays empty, so every item column still yields an empty
                  // qualified field.
                  if (includeColumnInfo)
                  {
                      itemvalue = item.GetValue(itemColumn.ColName);
                      // Matches any column whose name contains "Task Name" or "Resource Name",
                      // with the space, which differs from the "TaskName" check in OutputItem.
                      if (itemColumn.ColName.Contains("Task Name") || itemColumn.ColName.Contains("Resource Name"))
                      {
                          if (maintainIndent)
                          {
                              itemvalue = string.Format("     {0}", itemvalue);
                          }
                      }
                  }
  
                  
                  // GetValue can return null here; a null becomes an empty field instead of
                  // failing in Replace.
                  if (itemvalue != null)
                  {
                      itemvalue = itemvalue.Replace(EscapeString, escapedEscapeString);
                      itemvalue = itemvalue.Replace(textQualifier, escapedTextQualifier);
                      itemvalue = itemvalue.Replace(delimiter, escapedDelimiter);
                  }
                  else
                  {
                      itemvalue = string.Empty;
                  }
                  OutputCSVText.Append(string.Format("{0}{1}{0}{2}", textQualifier, itemvalue, delimiter));
              }
              if (IncludeHeaderCheckbox.Checked)
              {
                  // Only the qualifier is escaped in the display name, not the escape string or
                  // the delimiter.
                  OutputCSVText.Append(string.Format("{0}{1}{0}{2}", textQualifier, column.ColDisplayName.Replace(textQualifier, escapedTextQualifier), delimiter));
              }
              // Only the period start is compared with `to`, so a period that starts before `to`
              // is written whole even if its end passes `to`. When from is not earlier than to, no
              // period fields are written at all.
              for (DateTime workingTime = from; workingTime < to; workingTime = GanttInterfaceHelperClass.AddToPeriod(zoom, workingTime, units))
              {
                  // The period end is computed again here with the same arguments as the loop
                  // step, so each value covers exactly the span up to the next period's start.
                  string value = item.GetTimephasedValue(column.ColName, workingTime, GanttInterfaceHelperClass.AddToPeriod(zoom, workingTime, units));
                  if (value != null)
                  {
                      value = value.Replace(EscapeString, escapedEscapeString);
                      value = value.Replace(textQualifier, escapedTextQualifier);
                      value = value.Replace(delimiter, escapedDelimiter);
                  }
                  else
                  {
                      value = string.Empty;
                  }
  
                  OutputCSVText.Append(string.Format("{0}{1}{0}{2}", textQualifier, value, delimiter));
              }
          }
  
          /// <summary>
          /// Each checked category is handled on its own. A null prepared string or a write error
          /// shows a warning and sets that category's fail flag, and the remaining categories still
          /// run. After all of them, Import2Excel runs once for every queued table. A summary is
          /// shown, and settings are stored, only when the import returns true and at least one
          /// category succeeded.
          /// </summary>
          public void PerformExport()
          {
              // The counter is incremented on every call, before any work and whatever the
              // outcome.
              Statistics.Increment(ObraRo.Statistics.STATISTICS_FIELDS.STATISTICS_FIELD_EXPORT_TO_EXCEL);
              // Acquire file(s) and create COM classes to output into Excel
              bool doneTask = false;
              bool failTask = false;
              bool doneTaskTimephased = false;
              bool failTaskTimephased = false;
              bool doneResource = false;
              bool failResource = false;
              bool doneResourceTP = false;
              bool failResourceTP = false;
              bool doneChangeHistory = false;
              bool failChangeHistory = false;
  
              if (exportTasksCheckBox.Checked)
              {
                  if (OutputTasks != null)
                  {
                      try
                      {
                          // The path is the temp folder plus the name returned by
                          // Path.GetTempFileName, passed through
                          // IOServices.GetFileNameWithoutExtension, with .csv appended, so each
                          // export gets a distinct file.
                          ExportTaskLocation = ExportTaskHistoryLocation = Path.GetTempPath() + ObraRo.IOServices.GetFileNameWithoutExtension(Path.GetTempFileName()) + ".csv";
                          System.IO.File.WriteAllText(ExportTaskLocation, OutputTasks);
                          doneTask = true;
                          // Tables is filled in the order tasks, resources, task timephased,
                          // resource timephased, change history, and Import2Excel writes the
                          // sheets in that same order.
                          Tables.Add(new TABLEINFORMATION(ExportTaskLocation, TaskSheetTextBox.Text, TaskRangeNameTextBox.Text, OutputTaskColors));
                      }
                      catch (Exception ex)
                      {
                          MessageBox.Show(this, "Exporting tasks to " + ExportTaskLocation + " failed." + Environment.NewLine + "Error message: " + ex.Message, "Exporting tasks failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                          failTask = true;
                      }
                  }
                  else
                  {
                      // A null string means nothing was prepared for this category; it counts as a
                      // failure in the summary.
                      MessageBox.Show(this, "There were no tasks to export", "Exporting tasks failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                      failTask = true;
                  }
              }
  
              if (exportResourcesCheckBox.Checked)
              {
                  if (OutputResources != null)
                  {
                      try
                      {
                          ExportResourceLocation = Path.GetTempPath() + ObraRo.IOServices.GetFileNameWithoutExtension(Path.GetTempFileName()) + ".csv";
                          System.IO.File.WriteAllText(ExportResourceLocation, OutputResources);
                          doneResource = true;
                          Tables.Add(new TABLEINFORMATION(ExportResourceLocation, ResourceSheetNameTextbox.Text, ResourceRangeNameTextBox.Text, OutputResourceColors));
                      }
                      catch (Exception ex)
                      {
                          MessageBox.Show(this, "Exporting resources to " + ExportResourceLocation + " failed." + Environment.NewLine + "Error message: " + ex.Message, "Exporting resources failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                          failResource = true;
                      }
                  }
                  else
                  {
                      MessageBox.Show(this, "There were no resources to export", "Exporting resources failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                      failResource = true;
                  }
              }
  
              if (exportTaskTimephasedDataCheckBox.Checked)
              {
                  if (OutputTaskTimephased != null)
                  {
                      try
                      {
                          ExportTaskTimephasedLocation = Path.GetTempPath() + ObraRo.IOServices.GetFileNameWithoutExtension(Path.GetTempFileName()) + ".csv";
                          System.IO.File.WriteAllText(ExportTaskTimephasedLocation, OutputTaskTimephased);
                          doneTaskTimephased = true;
                          Tables.Add(new TABLEINFORMATION(ExportTaskTimephasedLocation, TaskTimephasedSheetNameTextBox.Text, TaskTimephasedRangeNameTextBox.Text, OutputTaskTimephasedColors));
                      }
                      catch (Exception ex)
                      {
                          MessageBox.Show(this, "Exporting task timephased data to " + ExportTaskTimephasedLocation + " failed." + Environment.NewLine + "Error message: " + ex.Message, "Exporting task timephased failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                          failTaskTimephased = true;
                      }
                  }
                  else
                  {
                      MessageBox.Show(this, "There was no task timephased data to export", "Exporting task timephased data failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                      failTaskTimephased = true;
                  }
              }
  
              if (exportResourceTPDataCheckBox.Checked)
              {
                  if (OutputResourceTimephased != null)
                  {
                      try
                      {
                          ExportResourceTimephasedLocation = Path.GetTempPath() + ObraRo.IOServices.GetFileNameWithoutExtension(Path.GetTempFileName()) + ".csv";
                          System.IO.File.WriteAllText(ExportResourceTimephasedLocation, OutputResourceTimephased);
                          doneResourceTP = true;
                          Tables.Add(new TABLEINFORMATION(ExportResourceTimephasedLocation, ResourceTimephasedSheetNameTextBox.Text, ResourceTimephasedRangeNameTextBox.Text, OutputResourceTimephasedColors));
                      }
                      catch (Exception ex)
                      {
                          MessageBox.Show(this, "Exporting resource timephased data to " + ExportResourceTimephasedLocation + " failed." + Environment.NewLine + "Error message: " + ex.Message, "Exporting resource timephased failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                          failResourceTP = true;
                      }
                  }
                  else
                  {
                      MessageBox.Show(this, "There was no resource timephased data to export", "Exporting resource timephased data failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                      failResourceTP = true;
                  }
              }
  
  
              if (exportChangeHistoryCheckBox.Checked)
              {
                  if (OutputChangeHistory != null)
                  {
                      try
                      {
                          // This path replaces whatever the task branch stored in
                          // ExportTaskHistoryLocation earlier in this call.
                          ExportTaskHistoryLocation = Path.GetTempPath() + ObraRo.IOServices.GetFileNameWithoutExtension(Path.GetTempFileName()) + ".csv";
                          System.IO.File.WriteAllText(ExportTaskHistoryLocation, OutputChangeHistory);
                          doneChangeHistory = true;
                          Tables.Add(new TABLEINFORMATION(ExportTaskHistoryLocation, TaskHistorySheetNameTextbox.Text, TaskHistoryRangeNameTextBox.Text, OutputChangeHistoryColors));
                      }
                      catch (Exception ex)
                      {
                          MessageBox.Show(this, "Exporting change history to " + ExportTaskHistoryLocation + " failed." + Environment.NewLine + "Error message: " + ex.Message, "Exporting change history failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                          failChangeHistory = true;
                      }
                  }
                  else
                  {
                      MessageBox.Show(this, "There were no change history to export", "Exporting change history failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                      failChangeHistory = true;
                  }
              }
              bool imported = false;
              string message;
              
              try
              {
                  // Import2Excel returns false for an empty Tables list and for the errors it
                  // reports itself. Any other exception ends up in the catch below, which logs it
                  // and exits without a summary.
                  imported = Import2Excel();
              }
              catch (Exception ex)
              {
                  Logging.Log(ex);
                  message = "Failed to export data into Excel." + Environment.NewLine + Environment.NewLine + "Error: " + ex.Message;
                  MessageBox.Show(this, message, "Export Failed", MessageBoxButtons.OK, MessageBoxIcon.Information);
                  return;
              }
  
              // A false result skips both the summary and StoreSettings; Import2Excel has already
              // shown its own message in the cases where it returns false after an error.
              if (imported)
              {
                  if (doneTask || doneResource || doneTaskTimephased || doneResourceTP || doneChangeHistory)
                  {
                      message = "Exports completed:";
                      // Each line is either success or failure. Categories that were not checked
                      // set neither flag and are left out of the summary.
                      if (doneTask)
                      {
                          message += Environment.NewLine + Environment.NewLine + "- Task export successfully completed.";
                      }
                      else if (failTask)
                      {
                          message += Environment.NewLine + Environment.NewLine + "- Task export failed.";
                      }
  
                      if (doneResource)
                      {
                          message += Environment.NewLine + Environment.NewLine + "- Resource export successfully completed.";
                      }
                      else if (failResource)
                      {
                          message += Environment.NewLine + Environment.NewLine + "- Resource export failed.";
                      }
  
                      if (doneTaskTimephased)
                      {
                          message += Environment.NewLine + Environment.NewLine + "- Task timephased data export successfully completed.";
                      }
                      else if (failTaskTimephased)
                      {
                          message += Environment.NewLine + Environment.NewLine + "- Task timephased data export failed.";
                      }
  
                      if (doneResourceTP)
                      {
                          message += Environment.NewLine + Environment.NewLine + "- Resource timephased data export successfully completed.";
                      }
                      else if (failResourceTP)
                      {
                          message += Environment.NewLine + Environment.NewLine + "- Resource timephased data export failed.";
                      }
  
                      if (doneChangeHistory)
                      {
                          message += Environment.NewLine + Environment.NewLine + "- Change history export successfully completed.";
                      }
                      else if (failChangeHistory)
                      {
                          message += Environment.NewLine + Environment.NewLine + "- Change history export failed.";
                      }                    
                      MessageBox.Show(this, message, "Export Completed", MessageBoxButtons.OK, MessageBoxIcon.Information);
                      // Settings are saved only after at least one category completed and the
                      // workbook was written.
                      StoreSettings();
                  }
              }
          }
  
          /// <returns>True if the import was success, otherwise false. See MessageBox messages for error details.</returns>
          private bool Import2Excel()
          {
              // An empty Tables list returns false before Excel is started, so PerformExport shows
              // no summary.
              if (this.Tables.Count == 0)
              {
                  // Nothing to do.
                  return false;
              }
  
              System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
              // A new Excel instance is started and made visible, so the user watches the workbook
              // being filled and it stays open afterwards.
              Microsoft.Office.Interop.Excel.Application excelApp = new Microsoft.Office.Interop.Excel.ApplicationClass();
              excelApp.Visible = true;
              Workbook excelWorkbook;
  
              try
              {
                  // A path that does not exist gives a new blank workbook, which SaveAs later
                  // writes to that path; an existing file is opened with all optional arguments
                  // passed as oMissing.
                  if (!File.Exists(this.exportExcelTextBox.Text))
                  {
                      excelWorkbook = excelApp.Workbooks.Add(oMissing);
                  }
                  else
                  {
                      excelWorkbook = excelApp.Workbooks.Open(this.exportExcelTextBox.Text, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing);
                  }
              }
              catch (System.Runtime.InteropServices.COMException ex)
              {
                  // Only the COM error equal to TYPE_E_INVDATAREAD is handled here: it is logged,
                  // the user is told a Multilingual User Interface Pack is required, and false is
                  // returned. Any other COMException is rethrown to PerformExport.
                  if (ex.ErrorCode == TYPE_E_INVDATAREAD)
                  {
                      Logging.Log(ex);
                      string message = "Multilingual User Interface Pack for your MS Office required."
                                     + Environment.NewLine + Environment.NewLine
                                     + "Please see Microsoft support article at http://support.microsoft.com/kb/320369 for more information.";
                      MelnoTia.LiveProject.UI.MessageBoxPlus.Show(this, message, "LiveProject - Export Failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                      return false;
                  }
                  throw ex;
              }
              // Screen updates are paused while cells are written and turned back on after the
              // last table.
              excelApp.ScreenUpdating = false;
  
              foreach (TABLEINFORMATION info in Tables)
              {
                  Worksheet excelSheet;
                  try
                  {
                      // Indexing Worksheets by a name that does not exist throws. The catch then
                      // appends a new sheet after the current last sheet.
                      excelSheet = (Worksheet)excelWorkbook.Worksheets[info.ExcelSheetName];
                  }
                  catch
                  {
                      Worksheet worksheet = (Worksheet)excelWorkbook.Worksheets[excelWorkbook.Worksheets.Count];
                      excelSheet = (Worksheet)excelWorkbook.Worksheets.Add(oMissing, worksheet, oMissing, oMissing);
                  }
  
                  // Setting the name gives a newly added sheet the requested name; for an existing
                  // sheet it is the same name.
                  excelSheet.Name = info.ExcelSheetName;
                  // ClearContents removes values but keeps cell formatting, so old fills remain
                  // until the row-color step below overwrites or resets them.
                  excelSheet.Cells.ClearContents();
  
                  // For example, 10 row colors and 2 blank rows point at A12, and only that single
                  // cell is cleared, contents and formatting both.
                  int newRow = info.RowColors.Count + (int)this.blankRowsNumericUpDown.Value;
                  Range rng = excelSheet.get_Range("A" + newRow.ToString(), Type.Missing);
                  rng.Clear();
  
                  // Falls back to "General" when the workbook has no styles or reading the first
                  // style's NumberFormat fails. The failure is only logged.
                  string style = "General";
                  try
                  {
                      if (excelWorkbook.Styles.Count >= 1)
                      {
                          style = excelWorkbook.Styles[1].NumberFormat;
                      }
                  }
                  catch (Exception ex)
                  {
                      Logging.Log(ex);
                  }
                  Logging.Log(string.Format("Number format in use: {0}", style));
                  try
                  {
                      // The CsvReader has no header row and uses the form's delimiter, qualifier
                      // and escape characters, with '#' as the comment character and no value
                      // trimming.
                      using (CsvReader csv = new CsvReader(new StreamReader(info.FileName), false, DelimiterChar, TextQualifierChar, EscapeCharacter, '#', ValueTrimmingOptions.None))
                      {
                          // Empty lines are kept as records, qualified fields may span lines, and
                          // missing fields become empty strings, so every record fills the full
                          // row width.
                          csv.SkipEmptyLines = false;
                          csv.SupportsMultiline = true;
                          csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
  
                          // The field count fixes the width of every written range. The array is
                          // reused as the buffer that receives each record in turn.
                          int fieldCount = csv.FieldCount;
                          string[] headers = new string[fieldCount];
                          // Data starts below the chosen number of blank rows: with 2 blank rows
                          // the first record goes to row 3.
                          int currentrow = 1 + (int)this.blankRowsNumericUpDown.Value;
                          int colorIndex = 0;
  
                          while (csv.ReadNextRecord())
                          {
                              // Each record is written to a one-row range starting in column A and
                              // fieldCount cells wide.
                              rng = excelSheet.get_Range("A" + currentrow.ToString(), Type.Missing);
                              rng = rng.get_Resize(1, fieldCount);
                              csv.CopyCurrentRecordTo(headers);
                              rng.ClearContents();
                              rng.ClearNotes();
                              rng.ClearComments();
                              try
                              {
                                  // The number format is set before the value so that Excel reads
                                  // the incoming text under that format. A failure is logged and
                                  // the value is still written.
                                  rng.NumberFormat = style;
                              }
                              catch (Exception ex)
                              {
                                  Logging.Log(ex);
                              }
                              rng.Value = headers;
                              rng.Value = rng.Value; // Workaround to force Excel to realize what it is doing.
                              // This is to populate row coloring
                              if (colorIndex < info.RowColors.Count)
                              {
                                  // Colors are used in record order, one per CSV record, so
                                  // RowColors[i] colors record i. Records past the end of the list
                                  // keep whatever fill they already had.
                                  Color c = info.RowColors[colorIndex++];
                                  try
                                  {
                                      if (c != Color.Empty)
                                      {
                                          // ColorTranslator.ToOle converts the color into the OLE
                                          // color value that Excel's Interior.Color expects.
                                          rng.Interior.Color = System.Drawing.ColorTranslator.ToOle(c);
                                      }
                                      else
                                      {
                                          rng.Interior.ColorIndex = Microsoft.Office.Interop.Excel.XlColorIndex.xlColorIndexNone;
                                      }
                                  }
                                  catch (Exception ex)
                                  {
                                      Logging.Log(ex);
                                  }
                              }
                              currentrow++;
                          }
                          // This is set to fit the column width
                          if (this.autoFitCheckBox.Checked)
                          {
                              // Each of the first fieldCount columns is auto-fitted through its
                              // cell in the first data row. A failure on one column is logged and
                              // the loop moves on to the next.
                              int end = fieldCount;
                              for (int il = 1; il <= end; il++)
                              {
                                  rng = (Range)excelSheet.Cells[1 + (int)this.blankRowsNumericUpDown.Value, il];
                                  try
                                  {
                                      rng.EntireColumn.AutoFit();
                                  }
                                  catch (Exception ex)
                                  {
                                      Logging.Log(ex);
                                  }
                              }
                          }
                      }
                  }
                  catch (Exception ex)
                  {
                      // Any error while reading the file or writing cells for this table stops the
                      // whole import. The later tables are skipped, the workbook is not saved and
                      // PerformExport shows no summary.
                      Logging.Log(ex);
                      string message = string.Format("Error occurred during export to Excel: {0}", ex.Message);
                      MelnoTia.LiveProject.UI.MessageBoxPlus.Show(this, message, "LiveProject - Export Failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                      return false;
                  }
                  // A workbook-level name is defined over the sheet's used range, so formulas
                  // elsewhere can refer to the exported table by its range name.
                  excelWorkbook.Names.Add(info.ExcelSheetRangeName, excelSheet.UsedRange, true, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing);
              }
              excelApp.ScreenUpdating = true;
              try
              {
                  // Try and save if not read-only
                  if (!excelWorkbook.ReadOnly)
                  {
                      // A read-only workbook is not saved. An exception from SaveAs is discarded,
                      // and the method still returns true.
                      excelWorkbook.SaveAs(this.exportExcelTextBox.Text, oMissing, oMissing, oMissing, oMissing, oMissing, XlSaveAsAccessMode.xlNoChange, oMissing, oMissing, oMissing, oMissing, oMissing);
                  }
              }
              catch
              {
              }
  
              System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
              return true;
          }
  
          /// <summary>
          /// On a parse error the reader is told to skip to the next line, and the error is logged.
          /// </summary>
          private void csv_ParseError(object sender, ParseErrorEventArgs e)
          {
              e.Action = ParseErrorAction.AdvanceToNextLine;
              Logging.Log(e.Error);
          }
  
          #endregion
  
          #region UI Handlers
  
          private void browseExcelButton_Click(object sender, EventArgs e)
          {
              // The dialog opens on the current target path.
              openFileDialog1.FileName = this.exportExcelTextBox.Text;
              if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
              {
                  this.exportExcelTextBox.Text = openFileDialog1.FileName;
              }
          }
  
          private void Export2Excel_Load(object sender, EventArgs e)
          {
              // Settings are restored first; when no account is logged in, the change-history
              // option is unchecked and disabled and its column tab is removed.
              RestoreSettings();
  
              if (!AccountLogin.LoggedIn)
              {
                  this.exportChangeHistoryCheckBox.Enabled = false;
                  this.exportChangeHistoryCheckBox.Checked = false;
                  this.optionsTabControl.TabPages.Remove(this.changeHistoryColumnsTabPage);
                  this.TaskHistoryRangeNameTextBox.Enabled = false;
                  this.TaskHistorySheetNameTextbox.Enabled = false;
              }
          }
  
          private void ExportButton_Click(object sender, EventArgs e)
          {
              // The premium check is skipped when the grandfather flag is set; otherwise a
              // disallowed feature ends the click silently.
              if (!Properties.Settings.Default.PremiumFeatureGrandfatherFlag)
              {
                  if (!FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE))
                  {
                      return;
                  }
              }
              // A file name is required only when task export is checked.
              if (exportTasksCheckBox.Checked && this.exportExcelTextBox.Text == string.Empty)
              {
                  MessageBox.Show(this, "Please select a filename to export into.", "Export Failed", MessageBoxButtons.OK, MessageBoxIcon.Information);
                  return;
              }
  
              if (exportChangeHistoryCheckBox.Checked)
              {
                  if (DMPs != null)
                  {
                      // Ensure the user does not click Export again
                      this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                      // The form stays disabled until OnGetChangeHistoryCompletedEvent re-enables
                      // it.
                      this.Enabled = false;
                      // The handler is subscribed just before the request and removes itself when
                      // it runs, so each click adds exactly one subscription for its own reply.
                      serverFacade.GetChangeHistoryCompletedEvent += new DataManagerServerDataFacade.GetChangeHistoryCompletedDeleg(OnGetChangeHistoryCompletedEvent);
                      serverFacade.GetChangeHistory(DMPs);
                  }
                  else
                  {
                      MessageBox.Show(this, "No change history available for exporting.", "Export Failed", MessageBoxButtons.OK, MessageBoxIcon.Information);
                      return;
                  }
              }
              else
              {
                  // When nothing handles DoExport, settings are stored and DialogResult is set to
                  // OK, which closes a modally shown form.
                  if (DoExport != null)
                  {
                      DoExport(this, System.EventArgs.Empty);
                  }
                  else
                  {
                      StoreSettings();
                      DialogResult = System.Windows.Forms.DialogResult.OK;
                  }
              }
          }
  
          /// <summary>
          /// The reply may arrive on a worker thread, so it is re-posted to the UI thread with
          /// BeginInvoke before any control is touched.
          /// </summary>
          private void OnGetChangeHistoryCompletedEvent(Dictionary<int, TaskChanges> changeHistory, LPSReturnStatus result)
          {
              if (this.InvokeRequired)
              {
                  this.BeginInvoke(new DataManagerServerDataFacade.GetChangeHistoryCompletedDeleg(OnGetChangeHistoryCompletedEvent), new object[] { changeHistory, result });
                  return;
              }
              // Removing a freshly created delegate works because delegate equality compares
              // target and method.
              serverFacade.GetChangeHistoryCompletedEvent -= new DataManagerServerDataFacade.GetChangeHistoryCompletedDeleg(OnGetChangeHistoryCompletedEvent);
              this.Enabled = true;
              this.Cursor = System.Windows.Forms.Cursors.Default;
              // ChangeHistory is cleared first. On a failed result nothing further happens: the
              // form is re-enabled, no message is shown and no export runs.
              this.ChangeHistory = null;
              if (result.Success)
              {
                  this.ChangeHistory = changeHistory;
                  // Continue on with export activity
                  if (DoExport != null)
                  {
                      DoExport(this, System.EventArgs.Empty);
                  }
                  else
                  {
                      StoreSettings();
                      DialogResult = System.Windows.Forms.DialogResult.OK;
                  }
              }
          }
  
          private void exportAllTaskColumnsCheckBox_CheckedChanged_1(object sender, EventArgs e)
          {
              // The "all columns" and "viewer columns" options exclude each other, and the checked
              // list is editable only when neither is checked.
              this.taskColumnCheckedListBox.Enabled = (!exportAllTaskColumnsCheckBox.Checked && !exportViewerTaskColumnsCheckBox.Checked);
              if (exportAllTaskColumnsCheckBox.Checked)
              {
                  // Unchecking the viewer box raises its own handler, which recomputes the list's
                  // enabled state once more.
                  exportViewerTaskColumnsCheckBox.Checked = false;
              }
          }
  
          private void exportViewerTaskColumnsCheckBox_CheckedChanged(object sender, EventArgs e)
          {
              if (exportViewerTaskColumnsCheckBox.Checked == true)
              {
                  // The viewer's task columns are translated to display names, and UpdateColumns
                  // refreshes the checked list and TaskColumns to match them.
                  this.CurrentTaskColumns = DGVColumnsHelper.TranslateColumnsToDisplay(DefaultDMP.GetCustomTaskColumnHeader, this.viewerTaskColumns);
                  UpdateColumns(DefaultDMP.GetCustomTaskColumnHeader, this.taskColumnCheckedListBox, DGVColumnsHelper.DefaultColumnSets.ALL_PROJECT_COLUMNS, ref this.TaskColumns, this.CurrentTaskColumns);
                  exportAllTaskColumnsCheckBox.Checked = false;
              }
              taskColumnCheckedListBox.Enabled = !exportAllTaskColumnsCheckBox.Checked && !exportViewerTaskColumnsCheckBox.Checked;
          }
  
          private void exportAllResourceColumnsCheckBox_CheckedChanged(object sender, EventArgs e)
          {
              this.resourceColumnsCheckedListBox.Enabled = (!exportAllResourceColumnsCheckBox.Checked && !exportViewerResourceColumnsCheckBox.Checked);
              if (exportAllResourceColumnsCheckBox.Checked)
              {
                  exportViewerResourceColumnsCheckBox.Checked = false;
              }
          }
  
          private void exportViewerResourceColumnsCheckBox_CheckedChanged(object sender, EventArgs e)
          {
              if (exportViewerResourceColumnsCheckBox.Checked == true)
              {
                  // Same flow as the task handler, using the resource column header and the
                  // viewer's resource columns.
                  this.CurrentResourceColumns = DGVColumnsHelper.TranslateColumnsToDisplay(DefaultDMP.GetCustomResourceColumnHeader, this.viewerResourceColumns);
                  UpdateColumns(DefaultDMP.GetCustomResourceColumnHeader, this.resourceColumnsCheckedListBox, DGVColumnsHelper.DefaultColumnSets.ALL_PROJECT_RESOURCE_COLUMNS, ref this.ResourceColumns, this.CurrentResourceColumns);
                  exportAllResourceColumnsCheckBox.Checked = false;
              }
              resourceColumnsCheckedListBox.Enabled = (!exportAllResourceColumnsCheckBox.Checked && !exportViewerResourceColumnsCheckBox.Checked);
          }
  
          private void exportViewerTaskUsageColumnsCheckBox_CheckedChanged(object sender, EventArgs e)
          {
              if (exportViewerTaskUsageColumnsCheckBox.Checked == true)
              {
                  this.CurrentTaskTimephasedColumns = DGVColumnsHelper.TranslateColumnsToDisplay(DefaultDMP.GetCustomTaskColumnHeader, this.viewerTaskUsageColumns);
                  UpdateColumns(DefaultDMP.GetCustomTaskColumnHeader, this.timephasedTaskColumnsCheckedListBox, DGVColumnsHelper.DefaultColumnSets.ALL_PROJECT_COLUMNS, ref this.TaskTimephasedColumns, this.CurrentTaskTimephasedColumns);
              }
              // Timephased tasks have only the viewer option, so the list is locked whenever it is
              // checked.
              timephasedTaskColumnsCheckedListBox.Enabled = !exportViewerTaskUsageColumnsCheckBox.Checked;
          }
  
          private void exportViewerResourceUsageColumnsCheckBox_CheckedChanged(object sender, EventArgs e)
          {
              if (exportViewerResourceUsageColumnsCheckBox.Checked == true)
              {
                  this.CurrentResourceTimephasedColumns = DGVColumnsHelper.TranslateColumnsToDisplay(DefaultDMP.GetCustomResourceColumnHeader, this.viewerResourceUsageColumns);
                  UpdateColumns(DefaultDMP.GetCustomResourceColumnHeader, this.timephasedResourceColumnsCheckedListBox, DGVColumnsHelper.DefaultColumnSets.ALL_PROJECT_RESOURCE_COLUMNS, ref this.ResourceTimephasedColumns, this.CurrentResourceTimephasedColumns);
              }
              // The resource timephased list follows the same rule: it is locked whenever the
              // viewer option is checked.
              timephasedResourceColumnsCheckedListBox.Enabled = !exportViewerResourceUsageColumnsCheckBox.Checked;
          }
  
          private void exportAllChangeHistoryColumnsCheckBox_CheckedChanged(object sender, EventArgs e)
          {
              // Same exclusive pairing as for tasks, applied to the change-history column list.
              this.changeHistoryColumnsCheckedListBox.Enabled = (!exportAllChangeHistoryColumnsCheckBox.Checked && !exportViewerChangeHistoryColumnsCheckBox.Checked);
              if (exportAllChangeHistoryColumnsCheckBox.Checked)
              {
                  exportViewerChangeHistoryColumnsCheckBox.Checked = false;
              }
          }
  
          private void exportViewerChangeHistoryColumnsCheckBox_CheckedChanged(object sender, EventArgs e)
          {
              if (exportViewerChangeHistoryColumnsCheckBox.Checked == true)
              {
                  // Change history uses the viewer's task columns and the task column header, not
                  // a separate column set.
                  this.CurrentChangeHistoryColumns = DGVColumnsHelper.TranslateColumnsToDisplay(DefaultDMP.GetCustomTaskColumnHeader, this.viewerTaskColumns);
                  UpdateColumns(DefaultDMP.GetCustomTaskColumnHeader, this.changeHistoryColumnsCheckedListBox, DGVColumnsHelper.DefaultColumnSets.ALL_PROJECT_COLUMNS, ref this.ChangeHistoryColumns, this.CurrentChangeHistoryColumns);
                  exportAllChangeHistoryColumnsCheckBox.Checked = false;
              }
              changeHistoryColumnsCheckedListBox.Enabled = !exportAllChangeHistoryColumnsCheckBox.Checked && !exportViewerChangeHistoryColumnsCheckBox.Checked;
          }
  
          #endregion
  
          /// <summary>
          /// True when at least one of the five export categories is checked.
          /// </summary>
          private bool SomethingSelected { get { return exportTasksCheckBox.Checked || exportResourcesCheckBox.Checked || exportTaskTimephasedDataCheckBox.Checked || exportResourceTPDataCheckBox.Checked || exportChangeHistoryCheckBox.Checked; } }
      }
      
  }
