/*
 * Opens a small plan in the dashboard viewer and drives its CSV, Excel and PowerPoint export menu
 * handlers, then checks the files and documents they produce. The constructor resets the settings,
 * turns on a trial expiring today so the premium check passes, writes the plan into a per-test
 * temp folder, opens it and waits for task rows; Dispose closes the monitors, reloads the settings
 * and deletes the folder. Export calls a private handler by reflection while a background thread
 * fills and submits the export dialog and closes message boxes, collecting their captions. The
 * collection attribute groups these tests with others that change the same settings so they never
 * run in parallel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DashBoard;
using DashBoard.Properties;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using static Tests.TestSupport;

namespace Tests.Export
{
    /// <summary>
    /// The viewer's export menus: the task rows to CSV files, Excel (the
    /// interop stand-in keeps the cells) and PowerPoint. The dialog's Export button is behind the
    /// premium check, so the tests run in a premium viewer trial.
    /// </summary>
    [Collection("DashBoard settings")]
    public class ExportTests : IDisposable
    {
        /// <summary>
        /// Task 0 is the project summary, Phase a summary holding Design and Build, and one
        /// resource is assigned to Design; the exports are expected to list Phase, Design and Build
        /// but not task 0.
        /// </summary>
        private const string Plan = @"<?xml version=""1.0""?>
<Project xmlns=""http://schemas.microsoft.com/project"">
 <Title>Tiny</Title><CalendarUID>1</CalendarUID><MinutesPerDay>480</MinutesPerDay><MinutesPerWeek>2400</MinutesPerWeek><DaysPerMonth>20</DaysPerMonth>
 <Calendars><Calendar><UID>1</UID><Name>Standard</Name><IsBaseCalendar>1</IsBaseCalendar><BaseCalendarUID>-1</BaseCalendarUID></Calendar></Calendars>
 <Tasks>
  <Task><UID>0</UID><ID>0</ID><Name>Tiny</Name><OutlineLevel>0</OutlineLevel><Summary>1</Summary><Start>2024-03-04T08:00:00</Start><Finish>2024-03-08T17:00:00</Finish></Task>
  <Task><UID>1</UID><ID>1</ID><Name>Phase</Name><OutlineLevel>1</OutlineLevel><Summary>1</Summary><Start>2024-03-04T08:00:00</Start><Finish>2024-03-08T17:00:00</Finish></Task>
  <Task><UID>2</UID><ID>2</ID><Name>Design</Name><OutlineLevel>2</OutlineLevel><Start>2024-03-04T08:00:00</Start><Finish>2024-03-05T17:00:00</Finish><Duration>PT16H0M0S</Duration></Task>
  <Task><UID>3</UID><ID>3</ID><Name>Build</Name><OutlineLevel>2</OutlineLevel><Start>2024-03-06T08:00:00</Start><Finish>2024-03-08T17:00:00</Finish><Duration>PT24H0M0S</Duration></Task>
 </Tasks>
 <Resources><Resource><UID>1</UID><ID>1</ID><Name>Ann</Name><MaxUnits>1.00</MaxUnits></Resource></Resources>
 <Assignments><Assignment><UID>1</UID><TaskUID>2</TaskUID><ResourceUID>1</ResourceUID><Units>1</Units><Work>PT16H0M0S</Work><Start>2024-03-04T08:00:00</Start><Finish>2024-03-05T17:00:00</Finish></Assignment></Assignments>
</Project>";

        private readonly string folder = Path.Combine(Path.GetTempPath(), "export-tests-" + Guid.NewGuid());
        private readonly DashboardOrganiserForm form;
        private readonly DashboardController controller = new DashboardController();
        private readonly MonitorControlProject2 monitor;

        public ExportTests()
        {
            Settings.Default.Reset();
            Settings.Default.RecentlyOpenedProjects = new System.Collections.ArrayList();
            Settings.Default.PremiumViewerTrialEnabled = true;
            // An expiry date of today still counts as a running trial, as the licence tests check.
            Settings.Default.PremiumViewerTrialExpirationDate = DateTime.Today;
            Directory.CreateDirectory(folder);
            form = new DashboardOrganiserForm();
            form.RegisterController(controller);
            form.Show();
            string file = Path.Combine(folder, "tiny.xml");
            File.WriteAllText(file, Plan);
            form.OpenProjectFiles(new List<string> { file });
            MonitorContainer viewer = DashboardController.GetMonitorList().Single();
            monitor = (MonitorControlProject2)viewer.Monitor;
            // The viewer's task grid is a private field; waiting for more than two rows means all
            // three task rows are loaded.
            QuickDataGridViewProjectControl tasks = Field<QuickDataGridViewProjectControl>(monitor, "QDV");
            WaitFor(() => viewer.IsMonitorReady && tasks.RowCount > 2);
        }

        public void Dispose()
        {
            // Monitors are closed before the form is disposed.
            controller.CloseMonitors(true, true);
            form.Dispose();
            Settings.Default.Reload();
            Directory.Delete(folder, true);
        }



        /// <summary>
        /// Clicks an export menu item; in the dialog it opens, names the file and clicks Export,
        /// then closes it. Message boxes are closed and their captions returned.
        /// </summary>
        private List<string> Export(string menuHandler, string file)
        {
            // Written by the closer thread and read only after Join, so the returned list is
            // complete.
            List<string> captions = new List<string>();
            // Remembers forms already seen, so each dialog is filled and each message box closed
            // only once across polls.
            HashSet<Form> handled = new HashSet<Form>();
            bool done = false;
            // The handler shows modal dialogs that block the calling thread until closed, so only
            // a second thread can answer them.
            Thread closer = new Thread(() =>
            {
                while (!done)
                {
                    try
                    {
                        foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => !handled.Contains(f)).ToList())
                        {
                            handled.Add(open);
                            // Export dialogs implement IExportData; the PowerPoint dialog names
                            // its text box and button differently from the Excel and CSV dialog.
                            if (open is IExportData)
                            {
                                // The dialog's controls belong to its UI thread, so the fill,
                                // click and close are queued there with BeginInvoke.
                                open.BeginInvoke(new MethodInvoker(() =>
                                {
                                    open.Controls.Find(open is Export2PowerPoint ? "fileTextBox" : "exportExcelTextBox", true)[0].Text = file;
                                    ((Button)open.Controls.Find(open is Export2PowerPoint ? "exportButton" : "ExportButton", true)[0]).PerformClick();
                                    open.Close();
                                }));
                            }
                            else if (open.GetType().Name.Contains("MessageBox"))
                            {
                                // Message boxes are recognised by type name, and the caption is
                                // kept before the box is closed.
                                captions.Add(open.Text);
                                open.BeginInvoke(new MethodInvoker(open.Close));
                            }
                        }
                    }
                    catch (InvalidOperationException)
                    {
                        // The open forms changed while they were listed.
                    }
                    // Polls every 100 ms until the handler has returned.
                    Thread.Sleep(100);
                }
            });
            closer.Start();
            try
            {
                // Called with a null sender and empty arguments, as a menu click would call it;
                // this returns only after the dialogs it opened are closed.
                typeof(MonitorControlProject2).GetMethod(menuHandler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(monitor, new object[] { null, EventArgs.Empty });
            }
            finally
            {
                // In a finally block so the closer thread stops even when the handler throws.
                done = true;
                closer.Join();
            }
            return captions;
        }

        private string Csv(string name)
        {
            return Path.Combine(folder, name + ".csv");
        }

        [Fact]
        public void CsvOfAllRowsHoldsEveryTaskAndTheirResources()
        {
            // A CSV export shows exactly one message box, captioned Export Completed.
            Assert.Equal(new[] { "Export Completed" }, Export("CSVAllToolStripMenuItem_Click", Csv("all")));

            string[] tasks = File.ReadAllLines(Csv("all"));
            Assert.StartsWith("\"ID\",", tasks[0]);
            // The third comma-separated field is the task name, with quotes and padding trimmed;
            // the header is skipped and the summary task 0 is absent.
            Assert.Equal(new[] { "Phase", "Design", "Build" }, tasks.Skip(1).Select(line => line.Split(',')[2].Trim('"').Trim()));
            // Resources go to a second file named after the first with " Resources" appended.
            Assert.Contains("\"Ann\"", File.ReadAllText(Csv("all Resources")));
        }

        [Fact]
        public void ExcelGetsEachTableOnItsOwnSheet()
        {
            string file = Path.Combine(folder, "plan.xls");
            Assert.Contains("Export Completed", Export("excelAllToolStripMenuItem2_Click", file));

            // The last workbook open in Excel is taken as the exported one, and its full name must
            // be the chosen path.
            Excel.Application excel = new Excel.ApplicationClass();
            Excel.Workbook workbook = excel.Workbooks[excel.Workbooks.Count];
            Assert.Equal(file, workbook.FullName);
            Excel.Worksheet tasks = (Excel.Worksheet)workbook.Worksheets["Tasks"];
            // Row 1 holds headers and rows 2 to 4 hold Phase, Design and Build, so C4 is the last
            // task's name.
            Assert.Equal("ID", tasks.get_Range("A1").Value);
            Assert.Equal("Build", ((string)tasks.get_Range("C4").Value).Trim());
            Excel.Worksheet resources = (Excel.Worksheet)workbook.Worksheets["Resources"];
            Assert.Equal("Ann", ((string)resources.get_Range("C2").Value).Trim());
        }

        [Fact]
        public void PowerPointGetsASlideWithTheTaskTable()
        {
            Assert.Contains("Export Completed", Export("PowerPointAllToolStripMenuItem_Click", Path.Combine(folder, "plan.pptx")));

            PowerPoint.Application powerPoint = new PowerPoint.ApplicationClass();
            PowerPoint.Presentation presentation = powerPoint.Presentations[powerPoint.Presentations.Count];
            // The first slide's title is Tasks and the table is its second shape.
            PowerPoint.Slide slide = presentation.Slides[1];
            Assert.Equal("Tasks", slide.Shapes.Title.TextFrame.TextRange.Text);
            PowerPoint.Table table = slide.Shapes[2].Table;
            Assert.Equal("ID", table.Cell(1, 1).Shape.TextFrame.TextRange.Text);
            // Row 4, column 1 is the ID of Build, the third task row.
            Assert.Equal("3", table.Cell(4, 1).Shape.TextFrame.TextRange.Text);
        }
    }
}
