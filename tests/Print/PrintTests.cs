/*
 * Tests for printing the views of a small plan that the viewer opens. The constructor opens the
 * plan in a fresh organiser form and keeps its one viewer. Most tests then call Print, which turns
 * on every legend and note option, lets the test change the request, and renders the pages through
 * a preview controller. The tests check the rendered images by counting dark pixels, and check the
 * text each page drew by reading the XML text output back through PrintedText or Title. A few
 * tests print to a PostScript file instead and read it back with Ghostscript. Dispose closes the
 * viewer, reloads the settings and deletes the temporary folder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using DashBoard;
using DashBoard.Properties;
using LiveProjectRemoteClientLibrary;
using Xunit;
using static Tests.TestSupport;

namespace Tests.Print
{
    /// <summary>
    /// Printing each view of an opened plan through the viewer's own print path, rendered by
    /// Mono's preview controller (needs a print queue, such as the PDF one, for page sizes). The
    /// print request path is the one not behind the premium check. The printed text is read from
    /// the printers' text output.
    /// </summary>
    [Collection("DashBoard settings")]
    public class PrintTests : IDisposable
    {
        /// <summary>
        /// A plan of four tasks: the summary root, one phase and two working tasks under it. Design
        /// carries the note that the notes tests look for, and it is the only task with an
        /// assignment, to the plan's single resource. The resource's name is what the Gantt bar
        /// labels and the resource table rows are checked for.
        /// </summary>
        private const string Plan = @"<?xml version=""1.0""?>
<Project xmlns=""http://schemas.microsoft.com/project"">
 <Title>Tiny</Title><CalendarUID>1</CalendarUID><MinutesPerDay>480</MinutesPerDay><MinutesPerWeek>2400</MinutesPerWeek><DaysPerMonth>20</DaysPerMonth>
 <Calendars><Calendar><UID>1</UID><Name>Standard</Name><IsBaseCalendar>1</IsBaseCalendar><BaseCalendarUID>-1</BaseCalendarUID></Calendar></Calendars>
 <Tasks>
  <Task><UID>0</UID><ID>0</ID><Name>Tiny</Name><OutlineLevel>0</OutlineLevel><Summary>1</Summary><Start>2024-03-04T08:00:00</Start><Finish>2024-03-08T17:00:00</Finish></Task>
  <Task><UID>1</UID><ID>1</ID><Name>Phase</Name><OutlineLevel>1</OutlineLevel><Summary>1</Summary><Start>2024-03-04T08:00:00</Start><Finish>2024-03-08T17:00:00</Finish></Task>
  <Task><UID>2</UID><ID>2</ID><Name>Design</Name><OutlineLevel>2</OutlineLevel><Start>2024-03-04T08:00:00</Start><Finish>2024-03-05T17:00:00</Finish><Duration>PT16H0M0S</Duration><Notes>Sketch first</Notes></Task>
  <Task><UID>3</UID><ID>3</ID><Name>Build</Name><OutlineLevel>2</OutlineLevel><Start>2024-03-06T08:00:00</Start><Finish>2024-03-08T17:00:00</Finish><Duration>PT24H0M0S</Duration></Task>
 </Tasks>
 <Resources><Resource><UID>1</UID><ID>1</ID><Name>Ann</Name><MaxUnits>1.00</MaxUnits></Resource></Resources>
 <Assignments><Assignment><UID>1</UID><TaskUID>2</TaskUID><ResourceUID>1</ResourceUID><Units>1</Units><Work>PT16H0M0S</Work><Start>2024-03-04T08:00:00</Start><Finish>2024-03-05T17:00:00</Finish></Assignment></Assignments>
</Project>";

        /// <summary>
        /// A folder unique to each test instance, holding the plan file and the text output.
        /// Dispose deletes it with its contents.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "print-tests-" + Guid.NewGuid());
        private readonly DashboardOrganiserForm form;
        private readonly DashboardController controller = new DashboardController();
        private readonly MonitorControlProject2 monitor;

        /// <summary>
        /// The steps run in a fixed order. Settings are reset and the recent-file list is emptied
        /// before the form is built, the controller is registered before the plan is opened, and
        /// the test waits until the viewer's table has rows, because every test reads the monitor's
        /// fields straight away.
        /// </summary>
        public PrintTests()
        {
            // The settings are shared by every class in the "DashBoard settings" collection, which
            // xUnit never runs in parallel, so a reset here starts each test from the defaults.
            Settings.Default.Reset();
            Settings.Default.RecentlyOpenedProjects = new System.Collections.ArrayList();
            Directory.CreateDirectory(folder);
            form = new DashboardOrganiserForm();
            form.RegisterController(controller);
            form.Show();
            string file = Path.Combine(folder, "tiny.xml");
            File.WriteAllText(file, Plan);
            form.OpenProjectFiles(new List<string> { file });
            // Single throws unless exactly one viewer is open. The previous test's Dispose closing
            // its monitors is what keeps that count at one.
            MonitorContainer viewer = DashboardController.GetMonitorList().Single();
            monitor = (MonitorControlProject2)viewer.Monitor;
            WaitFor(() => viewer.IsMonitorReady && Field<QuickDataGridViewProjectControl>(monitor, "QDV").RowCount > 0);
        }

        /// <summary>
        /// Closes the viewers before disposing the form. Reload then rereads the saved settings,
        /// which drops the Reset and any test's changes such as the premium trial flags.
        /// </summary>
        public void Dispose()
        {
            controller.CloseMonitors(true, true);
            form.Dispose();
            Settings.Default.Reload();
            Directory.Delete(folder, true);
        }



        /// <summary>
        /// Each print that saves text output is pointed at this one file, so PrintedText and Title
        /// always read the latest print.
        /// </summary>
        private string TextFile
        {
            get { return Path.Combine(folder, "text.xml"); }
        }

        /// <summary>
        /// Prints a view with the legends and notes, and returns the pages as rendered.
        /// </summary>
        private List<Image> Print(PrintProjectRequestArgs.PrintViews view, PrintDocument doc = null, Action<PrintProjectRequestArgs> setup = null)
        {
            PrintProjectRequestArgs args = new PrintProjectRequestArgs();
            args.PrintView = view;
            // Text output is turned on for every print, because most assertions read the strings
            // each page drew rather than the pixels.
            args.SaveTextOutputEnabled = true;
            args.SaveTextOutputFilename = TextFile;
            // Every legend, the notes, the calendar title and the months-per-page option are on by
            // default, so the page counts the tests assert include the legend and notes pages.
            args.PrintTableLegend = true;
            args.PrintGanttLegend = true;
            args.PrintNotes = true;
            args.MonthsPerPageEnabled = true;
            args.PrintCalendarTitle = true;
            args.PrintCalendarLegend = true;
            // Setup runs after the defaults, so a test can turn any of them back off.
            if (setup != null) setup(args);
            // A preview controller keeps each page as an image instead of sending it to a printer,
            // and it is set on the document before the print starts.
            PreviewPrintController preview = new PreviewPrintController();
            (doc ?? Field<PrintDocument>(monitor, "printDoc")).PrintController = preview;
            monitor.Print(args);
            // GetPreviewPageInfo returns the pages of the last print made through this controller,
            // one image per page.
            return preview.GetPreviewPageInfo().Select(page => page.Image).ToList();
        }

        /// <summary>
        /// The printed strings by page number.
        /// </summary>
        private Dictionary<int, List<string>> PrintedText()
        {
            // Keys are the Number attribute of each Page element. Two pages with the same number
            // make ToDictionary throw, and a page without a Number makes the int cast throw.
            return XDocument.Load(TextFile).Root.Elements("Page").ToDictionary(
                page => (int)page.Attribute("Number"), page => page.Elements("Text").Select(t => t.Value).ToList());
        }

        /// <summary>
        /// Counts the dark pixels of a page, as a rough measure of how much it drew.
        /// </summary>
        private static int Ink(Image page)
        {
            Bitmap bitmap = new Bitmap(page);
            int ink = 0;
            // Only every second pixel of every second row is sampled, so the count is about a
            // quarter of the dark pixels. A page of 1100 by 850 pixels gives 550 × 425 = 233750
            // samples, of which those with brightness under 0.5 count as ink.
            for (int y = 0; y < bitmap.Height; y += 2)
                for (int x = 0; x < bitmap.Width; x += 2)
                    if (bitmap.GetPixel(x, y).GetBrightness() < 0.5f) ink++;
            return ink;
        }

        [Fact]
        public void TaskViewPrintsTheTableBesideTheGanttWithTitleLegendFooterAndNotes()
        {
            // Portrait, narrow enough that the table spans two column groups.
            Print(PrintProjectRequestArgs.PrintViews.TASK_GANTT_VIEW);
            // Margins take left, right, top and bottom in hundredths of an inch, so this page
            // loses an inch and a half on the right, and the page is turned to portrait.
            PageSettings paper = Field<PageSetupDialog>(Field<ProjectPrinterSetupDialog>(monitor, "printDialog"), "pageSetupDialog").PageSettings;
            paper.Landscape = false;
            paper.Margins = new Margins(50, 150, 50, 50);
            // With PrintWhiteBackground off, the row shading adds ink to every page.
            List<Image> pages = Print(PrintProjectRequestArgs.PrintViews.TASK_GANTT_VIEW, null, a => a.PrintWhiteBackground = false);

            Dictionary<int, List<string>> text = PrintedText();
            // One text page per rendered page, so page numbers in the text line up with the
            // images.
            Assert.Equal(pages.Count, text.Count);
            Assert.Contains("tiny.xml", text[1]);
            Assert.Contains("Page 1", text[1]);
            Assert.Contains("Task is on time", text[1]);
            // EndsWith rather than equality, because the task name can carry leading characters in
            // its cell.
            Assert.Contains(text[1], s => s.EndsWith("Design"));
            // The Finish column only appears on the second page, which shows that the table was
            // split across a second column group.
            Assert.Contains("Finish", text[2]);
            // Every Gantt page (with its timescale) holds the rows, Design's bar labelled Ann.
            Assert.All(text.Values.Where(t => t.Contains("2024")), t => Assert.Contains("Ann", t));
            // The notes come last, after the table and the Gantt pages.
            Assert.Contains("Sketch first", text[pages.Count]);
            Assert.All(pages, page => Assert.True(Ink(page) > 100));
        }

        [Fact]
        public void ResourceViewPrintsTheResourceTableWithItsLegend()
        {
            // Turning off PrintWhiteBackground here changes only the shading. The assertions are
            // on the resource legend instead of the task legend.
            Print(PrintProjectRequestArgs.PrintViews.RESOURCE_TABLE_VIEW, null, a => a.PrintWhiteBackground = false);

            List<string> first = PrintedText()[1];
            Assert.Contains(first, s => s.Trim() == "Ann");
            Assert.Contains("Resource is overallocated.", first);
            // The task legend must not appear, which shows that the legend follows the view.
            Assert.DoesNotContain("Task is on time", first);
        }

        [Fact]
        public void TheCustomerViewPrintsItsOwnTableAfterTheTaskView()
        {
            // The task view is printed first, and the printer it used is kept so it can be
            // compared with the one the customer view uses.
            Print(PrintProjectRequestArgs.PrintViews.TASK_GANTT_VIEW);
            ProjectPrinter tasks = Field<ProjectPrinter>(monitor, "projectPrinter");
            // The customer tab, as shown when the customer view is enabled.
            TabControl tabs = Field<TabControl>(monitor, "tabControl1");
            // The customer tab is added to the tab control and then selected, so the printing that
            // follows sees the customer view as the current one.
            tabs.TabPages.Add(Field<TabPage>(monitor, "customerTabPage"));
            tabs.SelectedTab = Field<TabPage>(monitor, "customerTabPage");
            // The customer table fills in after the tab is shown, so the print waits for its rows.
            WaitFor(() => Field<QuickDataGridViewProjectControl>(monitor, "CustomerQDV").RowCount > 0);
            PrintDocument doc = Field<PrintDocument>(monitor, "printDoc");
            doc.PrintController = new PreviewPrintController();

            // The print preview of File > Print preview.
            doc.Print();

            ProjectPrinter customer = Field<ProjectPrinter>(monitor, "projectPrinter");
            // The customer view must have its own printer object, and that printer prints no
            // Gantt.
            Assert.NotSame(tasks, customer);
            Assert.False(customer.PrintGantt);
            customer.SaveTextOutput();
            Assert.Contains(PrintedText()[1], s => s.EndsWith("Design"));
        }

        [Fact]
        public void CalendarPrintsAMonthWithItsTaskBarsAndLegend()
        {
            List<Image> pages = Print(PrintProjectRequestArgs.PrintViews.CALENDAR_VIEW);

            Assert.Single(pages);
            List<string> text = PrintedText()[1];
            Assert.Contains("March 2024", text);
            Assert.Contains("Design", text);
            Assert.Contains("Build", text);
            Assert.Contains("Critical task", text);
            Assert.True(Ink(pages[0]) > 1000);
        }

        [Fact]
        public void UsageViewPrintsItsTableThenTheTimescaledSheet()
        {
            // The usage view prints its table on the first page and the timescaled sheet on the
            // second.
            List<Image> pages = Print(PrintProjectRequestArgs.PrintViews.TASK_USAGE_VIEW);

            Assert.Equal(2, pages.Count);
            // The sheet comes from a separate usage printer. Its text output is pointed at the
            // same file and saved by hand, so PrintedText reads the sheet's pages.
            ProjectUsagePrinter printer = Field<ProjectUsagePrinter>(monitor, "projectUsagePrinter");
            printer.SaveTextOutputEnabled = true;
            printer.SaveTextOutputFilename = TextFile;
            printer.SaveTextOutput();
            Dictionary<int, List<string>> text = PrintedText();
            Assert.Contains(text[1], s => s.Trim() == "Ann");
            Assert.Contains("Details", text[2]);
            Assert.Contains("Work", text[2]);
            Assert.Contains("M", text[2]);
        }

        [Fact]
        public void DashboardPrintsItsCharts()
        {
            DashBoard.Controls.Dashboards.ProjectDashboard dashboard = Field<DashBoard.Controls.Dashboards.ProjectDashboard>(monitor, "projectDashboard1");
            dashboard.CreatePrintDialog();

            // The dashboard's print dialog is created first, and the preview controller is set on
            // the dashboard's own printDoc, because the viewer's document is not the one this view
            // prints through.
            List<Image> pages = Print(PrintProjectRequestArgs.PrintViews.DASHBOARD_VIEW, Field<PrintDocument>(dashboard, "printDoc"));

            Assert.NotEmpty(pages);
            Assert.True(Ink(pages[0]) > 100);
        }

        [Fact]
        public void AUsageSheetWiderThanThePageEndsAtItsLastDatesWithOrWithoutTheGrid()
        {
            // The usage view is printed once before the usage control's sheet and headers are used
            // below.
            Print(PrintProjectRequestArgs.PrintViews.TASK_USAGE_VIEW);
            DashBoard.Controls.TaskUsageControl usage = Field<DashBoard.Controls.TaskUsageControl>(monitor, "taskUsageControl1");
            // Builds a fresh sheet printer on each call, over the usage control's sheet and its
            // three header rows, with the timescale limited to a chosen range that is wider than
            // one page. The flag says whether the grid is printed.
            Func<bool, UsageSheetPrinter> sheet = grid => new UsageSheetPrinter(new TaskUsageSheetDataGridViewControl(usage.TUSDGV),
                new CalendarHeaderControl(usage.BottomHeader), new CalendarHeaderControl(usage.MiddleHeader), new CalendarHeaderControl(usage.TopHeader),
                Field<PrintDocument>(monitor, "printDoc"), "Sheet")
            {
                PrintGrid = grid,
                TimescaleEntireProject = false,
                TimescaleSelectedDates = true,
                TimescaleFromDate = new DateTime(2024, 3, 4),
                TimescaleToDate = new DateTime(2024, 6, 28)
            };
            // A fixed-size bitmap gives every call the same page size, so the page count does not
            // depend on a print queue.
            Graphics g = Graphics.FromImage(new Bitmap(1100, 850));

            UsageSheetPrinter printer = sheet(true);
            // Each PrintPage call draws one page and returns true while more pages follow. The cap
            // of 50 stops a sheet that never ends. If the call returns true twice and then false,
            // pages ends at 3. A result in the range 2 to 49 means more than one page, finished
            // before the cap.
            int pages = 1;
            while (printer.PrintPage(g) && pages < 50) pages++;
            Assert.InRange(pages, 2, 49);
            // After the last page, the start date of the page has reached the end of the chosen
            // range, so no dates were dropped.
            Assert.True(printer.CurrentPageStartDate >= printer.TimescaleToDate);

            // Without the grid the whole sheet is laid out in one call.
            Assert.False(sheet(false).PrintPage(g));
        }

        /// <summary>
        /// The first Text element of the first page, which is the title drawn at the top left of
        /// the page.
        /// </summary>
        private XElement Title()
        {
            return XDocument.Load(TextFile).Root.Element("Page").Element("Text");
        }

        [Fact]
        public void PagesDefaultToLandscapeWithHalfInchMarginsAndPageSetupMarginsMoveTheLayout()
        {
            // Margins are in hundredths of an inch, so 50 on each side is half an inch.
            Assert.Equal(new Margins(50, 50, 50, 50), Field<PrintDocument>(monitor, "printDoc").DefaultPageSettings.Margins);
            // Page setup before the print dialogs are made: they keep its margins.
            Field<PrintDocument>(monitor, "printDoc").DefaultPageSettings.Margins = new Margins(200, 200, 150, 150);
            // Margins of 200 on the left and right and 150 on the top and bottom are set on the
            // document, then a page is printed. A page wider than it is tall shows the landscape
            // default.
            Image page = Print(PrintProjectRequestArgs.PrintViews.RESOURCE_TABLE_VIEW)[0];
            Assert.True(page.Width > page.Height);

            Assert.Equal("tiny.xml", Title().Value);
            // The title is drawn at the page setup margins: X is the left margin of 200 and Y is
            // the top margin of 150.
            Assert.Equal("200", Title().Attribute("X").Value);
            Assert.Equal("150", Title().Attribute("Y").Value);
        }

        [Fact]
        public void APreviewGivesTheDocumentBackItsPrintControllerForTheNextPreviewOrPrint()
        {
            // A premium trial that expires today is turned on so that the File > Print preview
            // path, which sits behind the premium check, runs.
            Settings.Default.PremiumViewerTrialEnabled = true;
            Settings.Default.PremiumViewerTrialExpirationDate = DateTime.Today;
            PrintDocument doc = Field<PrintDocument>(monitor, "printDoc");
            // The document's controller before the preview is kept so the test can check that the
            // same object is restored.
            PrintController before = doc.PrintController;
            bool previewed = false;
            // The preview blocks this thread until its dialog closes, so another thread watches
            // for the preview's own controller to be set on the document. It waits at most 20
            // seconds, gives the dialog half a second, and then closes every open preview dialog
            // through BeginInvoke on the dialog's thread.
            Thread closer = new Thread(() =>
            {
                DateTime end = DateTime.Now.AddSeconds(20);
                while (!previewed && DateTime.Now < end)
                {
                    previewed = doc.PrintController != before;
                    Thread.Sleep(50);
                }
                Thread.Sleep(500);
                foreach (Form open in Application.OpenForms.Cast<Form>().OfType<PrintPreviewDialog>().ToList())
                    open.BeginInvoke(new MethodInvoker(open.Close));
            });
            closer.Start();

            // File > Print preview.
            typeof(MonitorControlProject2).GetMethod("Print", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(MonitorControlBase.PrintAction) }, null)
                .Invoke(monitor, new object[] { MonitorControlBase.PrintAction.PREVIEW });
            // Joining the closer makes sure its last check of the controller has run before
            // previewed is asserted.
            closer.Join();

            Assert.True(previewed);
            // After the preview, the document must hold the very controller it had before.
            Assert.Same(before, doc.PrintController);
        }

        /// <summary>
        /// The text of a page as a printer gets it: printed to a file, as the print dialog's Print
        /// to file does, and read back with Ghostscript.
        /// </summary>
        [Fact]
        public void APrintoutHoldsTheTextOfItsPreview()
        {
            PrintDocument doc = PrintTasksToFile();

            // Ghostscript's txtwrite device extracts the text of the PostScript file and writes it
            // to standard output.
            System.Diagnostics.Process gs = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("gs",
                "-q -dNOPAUSE -dBATCH -sDEVICE=txtwrite -sOutputFile=- " + doc.PrinterSettings.PrintFileName) { UseShellExecute = false, RedirectStandardOutput = true });
            // The output is read to the end before WaitForExit, so a full pipe cannot stop gs
            // while this thread waits for it to exit.
            string text = gs.StandardOutput.ReadToEnd();
            gs.WaitForExit();
            Assert.Contains("tiny.xml", text);
            Assert.Contains("Task Name", text);
            Assert.Contains("Design", text);
            Assert.Contains("Ann", text);
            Assert.Contains("Page 1", text);
        }

        /// <summary>
        /// The text of a printout as a printer gets it, read back with Ghostscript.
        /// </summary>
        private static string PrintoutText(PrintDocument doc)
        {
            System.Diagnostics.Process gs = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("gs",
                "-q -dNOPAUSE -dBATCH -sDEVICE=txtwrite -sOutputFile=- " + doc.PrinterSettings.PrintFileName) { UseShellExecute = false, RedirectStandardOutput = true });
            string text = gs.StandardOutput.ReadToEnd();
            gs.WaitForExit();
            return text;
        }

        [Fact]
        public void ALongNoteOnTheLastRowPrintsWholeAcrossNotesPages()
        {
            QuickDataGridViewProjectControl table = Field<QuickDataGridViewProjectControl>(monitor, "QDV");
            // 2500 words of the same width, from w0001 to w2500, because D4 pads with zeros, for
            // example 7 becomes w0007. With every word the same length, none can be found inside
            // another, so each Contains check below finds only that word.
            string[] words = Enumerable.Range(1, 2500).Select(i => "w" + i.ToString("D4")).ToArray();
            // The note goes on the table's last row, so it is the last note to print and must run
            // over more than one notes page.
            table.GetTask(table.RowCount - 1).TaskNotes.Text = string.Join(" ", words);

            // Notes are turned on in the request, because PrintTasksToFile otherwise sends a
            // request with only the view set.
            string text = PrintoutText(PrintTasksToFile(a => a.PrintNotes = true));

            // The assertion lists the words that are missing from the printout, so a failure shows
            // where the text was cut.
            Assert.Empty(words.Where(w => !text.Contains(w)));
        }

        [Fact]
        public void WithItsFirstColumnMovedLastTheTableStillPrintsItsOtherColumns()
        {
            DataGridViewColumn first = Field<QuickDataGridViewProjectControl>(monitor, "QDV").Columns[0];
            // Gives the first column the last display index, so the table's first printed column
            // is not its first column.
            first.DisplayIndex = first.DataGridView.Columns.Count - 1;

            Print(PrintProjectRequestArgs.PrintViews.TASK_GANTT_VIEW);

            Assert.Contains("Task Name", PrintedText()[1]);
        }

        [Fact]
        public void AtHalfScaleANoteStartsHalfAsFarBelowItsTaskName()
        {
            // Prints at the given scale and measures how far the note's text sits below the task
            // name on the last page, where the notes are printed.
            Func<float, int> gap = scale =>
            {
                Print(PrintProjectRequestArgs.PrintViews.TASK_GANTT_VIEW, null, a => a.ScaleFactor = scale);
                List<XElement> notes = XDocument.Load(TextFile).Root.Elements("Page").Last().Elements("Text").ToList();
                return (int)notes.Single(t => t.Value == "Sketch first").Attribute("Y") - (int)notes.Single(t => t.Value == "Design").Attribute("Y");
            };

            // Doubling the gap at half scale must come within 2 units of the gap at full scale, to
            // allow for rounding. If the full-scale gap is 40, the half-scale gap must be 19, 20
            // or 21.
            Assert.InRange(gap(0.5f) * 2, gap(1) - 2, gap(1) + 2);
        }

        /// <summary>
        /// Presses the buttons one after another as the forms that hold them are shown.
        /// </summary>
        private static void Press(params string[] buttons)
        {
            // Runs on its own thread, because the forms that hold the buttons are modal and block
            // the test thread. For each button text in turn, it searches the open forms every 200
            // ms for up to 20 seconds, on each form's own thread through Invoke. A button counts
            // only if it is visible, enabled and on a form that can take focus, which skips forms
            // behind a modal dialog. A button that is never found is skipped.
            new Thread(() =>
            {
                foreach (string text in buttons)
                {
                    Button button = null;
                    for (DateTime end = DateTime.Now.AddSeconds(20); button == null && DateTime.Now < end; Thread.Sleep(200))
                        foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                            open.Invoke(new MethodInvoker(() => button = button ?? open.Controls.Cast<Control>().SelectMany(Descendants)
                                .OfType<Button>().FirstOrDefault(b => b.Text == text && b.Visible && b.Enabled && b.FindForm().CanFocus)));
                    // BeginInvoke clicks without waiting, so this thread does not block when the
                    // click opens the next modal dialog. The second of waiting that follows gives
                    // that dialog time to show.
                    if (button != null) button.BeginInvoke(new MethodInvoker(button.PerformClick));
                    Thread.Sleep(1000);
                }
            }).Start();
        }

        /// <summary>
        /// The control first, then all of its descendants, depth first.
        /// </summary>
        private static IEnumerable<Control> Descendants(Control control)
        {
            return new[] { control }.Concat(control.Controls.Cast<Control>().SelectMany(Descendants));
        }

        [Fact]
        public void APreviewAfterAPrintFromThePrintDialogShowsThePages()
        {
            Settings.Default.PremiumViewerTrialEnabled = true;
            Settings.Default.PremiumViewerTrialExpirationDate = DateTime.Today;
            PrintDocument doc = Field<PrintDocument>(monitor, "printDoc");
            MethodInfo print = typeof(MonitorControlProject2).GetMethod("Print", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(MonitorControlBase.PrintAction) }, null);
            // File > Print..., Print... in the print options, OK in the print dialog, Close.
            Press("Print...", "OK", "Close");
            // A real print made through the print options and the print dialog, answered by Press.
            // The controller it leaves behind is what the following preview must give back.
            print.Invoke(monitor, new object[] { MonitorControlBase.PrintAction.PRINT });
            PrintController afterPrint = doc.PrintController;
            bool previewed = false;
            // Records whether the print that just ended went through a preview controller.
            doc.EndPrint += (sender, e) => previewed = doc.PrintController.IsPreview;
            Thread closer = new Thread(() =>
            {
                // Waits up to 20 seconds for a preview print to end, then closes the preview
                // dialog so the call below returns.
                for (DateTime end = DateTime.Now.AddSeconds(20); !previewed && DateTime.Now < end; Thread.Sleep(50)) { }
                Thread.Sleep(500);
                foreach (Form open in Application.OpenForms.Cast<Form>().OfType<PrintPreviewDialog>().ToList())
                    open.BeginInvoke(new MethodInvoker(open.Close));
            });
            closer.Start();

            // File > Print preview.
            print.Invoke(monitor, new object[] { MonitorControlBase.PrintAction.PREVIEW });
            closer.Join();

            Assert.True(previewed);
            Assert.Same(afterPrint, doc.PrintController);
        }

        [Fact]
        public void APageRangePrintsOnlyItsPagesWithTheirOwnTitleAndNumber()
        {
            // The full task print has more than two pages, so page 2 is a page in the middle.
            Assert.True(Print(PrintProjectRequestArgs.PrintViews.TASK_GANTT_VIEW).Count > 2);
            // The page range of a print request's own printer settings, on the same landscape pages.
            List<Image> requested = Print(PrintProjectRequestArgs.PrintViews.TASK_GANTT_VIEW, null, a =>
                a.PrinterSettings = new PrinterSettings { PrintRange = PrintRange.SomePages, FromPage = 2, ToPage = 2 });
            Assert.Single(requested);
            Assert.True(requested[0].Width > requested[0].Height);
            // Text is still keyed as page 2, so the page keeps its number and its footer.
            Assert.Contains("Page 2", PrintedText()[2]);

            // The same range set on the document's printer settings instead, which the next print
            // must also apply.
            PrinterSettings printer = Field<PrintDocument>(monitor, "printDoc").PrinterSettings;
            printer.PrintRange = PrintRange.SomePages;
            printer.FromPage = 2;
            printer.ToPage = 2;

            List<Image> pages = Print(PrintProjectRequestArgs.PrintViews.TASK_GANTT_VIEW);

            Assert.Single(pages);
            Assert.Contains("tiny.xml", PrintedText()[2]);
            Assert.Contains("Page 2", PrintedText()[2]);
        }

        [Fact]
        public void APageRangeAmongTheGanttPagesAfterTheTablePrintsThosePages()
        {
            // A timescale of about a year, with notes off, gives several Gantt pages after the
            // table.
            Action<PrintProjectRequestArgs> year = a =>
            {
                a.PrintNotes = false;
                a.TimescaleEntireProject = false;
                a.TimescaleSelectedDates = true;
                a.TimescaleFromDate = new DateTime(2024, 3, 4);
                a.TimescaleToDate = new DateTime(2025, 2, 28);
            };
            Assert.True(Print(PrintProjectRequestArgs.PrintViews.TASK_GANTT_VIEW, null, year).Count > 3);

            // Combining two delegates runs year first and then the page range, so the request gets
            // both.
            List<Image> pages = Print(PrintProjectRequestArgs.PrintViews.TASK_GANTT_VIEW, null, year + (a =>
                a.PrinterSettings = new PrinterSettings { PrintRange = PrintRange.SomePages, FromPage = 3, ToPage = 3 }));

            Assert.Single(pages);
            Assert.True(Ink(pages[0]) > 100);
            Assert.Contains("Page 3", PrintedText()[3]);
        }

        [Fact]
        public void APageRangeOfOnlyTheNotesPagePrintsTheNotes()
        {
            // Three pages: the table, one Gantt page and the notes.
            Assert.Equal(3, Print(PrintProjectRequestArgs.PrintViews.TASK_GANTT_VIEW).Count);

            List<Image> pages = Print(PrintProjectRequestArgs.PrintViews.TASK_GANTT_VIEW, null, a =>
                a.PrinterSettings = new PrinterSettings { PrintRange = PrintRange.SomePages, FromPage = 3, ToPage = 3 });
            Assert.Single(pages);
            Assert.True(Ink(pages[0]) > 100);
            Assert.Contains("Sketch first", PrintedText()[3]);

            // Without the Gantt the notes are page 2.
            pages = Print(PrintProjectRequestArgs.PrintViews.TASK_GANTT_VIEW, null, a =>
            {
                a.PrintGantt = false;
                a.PrinterSettings = new PrinterSettings { PrintRange = PrintRange.SomePages, FromPage = 2, ToPage = 2 };
            });
            Assert.Single(pages);
            Assert.True(Ink(pages[0]) > 100);
        }

        [Fact]
        public void WithoutTheTableTheFirstGanttPageIsPageOne()
        {
            // With the table off, page 1 is the first Gantt page, which shows the resource's name
            // on Design's bar.
            List<Image> pages = Print(PrintProjectRequestArgs.PrintViews.TASK_GANTT_VIEW, null, a =>
            {
                a.PrintGrid = false;
                a.PrinterSettings = new PrinterSettings { PrintRange = PrintRange.SomePages, FromPage = 1, ToPage = 1 };
            });

            Assert.Single(pages);
            Assert.True(Ink(pages[0]) > 100);
            Assert.Contains("Ann", PrintedText()[1]);
        }

        [Fact]
        public void AtHalfScaleEachGanttPageStartsWhereTheOneBeforeEnds()
        {
            Print(PrintProjectRequestArgs.PrintViews.TASK_GANTT_VIEW, null, a =>
            {
                a.PrintNotes = false;
                a.ScaleFactor = 0.5f;
                a.TimescaleEntireProject = false;
                a.TimescaleSelectedDates = true;
                a.TimescaleFromDate = new DateTime(2024, 3, 4);
                a.TimescaleToDate = new DateTime(2025, 2, 28);
            });

            ProjectPrinter printer = Field<ProjectPrinter>(monitor, "projectPrinter");
            // The current Gantt page is set through this private field, so each page's visible
            // dates can be read without printing again.
            FieldInfo page = typeof(ProjectPrinter).GetField("ganttHorizontalPage", BindingFlags.Instance | BindingFlags.NonPublic);
            // Checks the first three page boundaries. For each i, the end date of page i must
            // equal the start date of page i + 1, so no dates are skipped or repeated at half
            // scale.
            for (int i = 0; i < 3; i++)
            {
                page.SetValue(printer, i);
                DateTime end = printer.GetVisibleEndDate();
                page.SetValue(printer, i + 1);
                Assert.Equal(end, printer.GetVisibleStartDate());
            }
        }

        [Fact]
        public void FitToOnePageScalesTheTaskViewOntoOnePage()
        {
            Assert.True(Print(PrintProjectRequestArgs.PrintViews.TASK_GANTT_VIEW).Count > 1);

            List<Image> pages = Print(PrintProjectRequestArgs.PrintViews.TASK_GANTT_VIEW, null, a =>
            {
                a.PrintNotes = false;
                // Fitting to pages replaces adjusting to a scale, so AdjustToScale is turned off.
                a.AdjustToScale = false;
                a.FitToPages = true;
            });

            Assert.Single(pages);
        }

        [Fact]
        public void FitToPagesScalesTheUsageSheetOntoThatManyPagesAfterTheTable()
        {
            // A timescale of about eight weeks, which at normal scale needs more than one sheet
            // page.
            Action<PrintProjectRequestArgs> options = a =>
            {
                a.TimescaleEntireProject = false;
                a.TimescaleSelectedDates = true;
                a.TimescaleFromDate = new DateTime(2024, 3, 4);
                a.TimescaleToDate = new DateTime(2024, 4, 26);
            };
            Assert.True(Print(PrintProjectRequestArgs.PrintViews.TASK_USAGE_VIEW, null, options).Count > 2);

            // Adding to the combined delegate keeps the timescale options and adds fitting.
            options += a => a.FitToPages = true;

            // Two pages: the table, then the sheet fitted onto one page. With two pages wide the
            // sheet takes two pages, so three in all.
            Assert.Equal(2, Print(PrintProjectRequestArgs.PrintViews.TASK_USAGE_VIEW, null, options).Count);
            options += a => a.FitPagesWide = 2;
            Assert.Equal(3, Print(PrintProjectRequestArgs.PrintViews.TASK_USAGE_VIEW, null, options).Count);
        }

        [Fact]
        public void PageSetupAfterALandscapePrintSetsTheNextPages()
        {
            // A landscape job to the printer, printed to a file.
            PrintTasksToFile();

            // Page setup: portrait, with a wider left margin.
            PageSettings page = Field<PageSetupDialog>(Field<ProjectPrinterSetupDialog>(monitor, "printDialog"), "pageSetupDialog").PageSettings;
            page.Landscape = false;
            // A left margin of 157 hundredths of an inch, a value no default uses, so the title's
            // X shows that this setting was applied.
            page.Margins = new Margins(157, 50, 50, 50);

            Image preview = Print(PrintProjectRequestArgs.PrintViews.TASK_GANTT_VIEW)[0];
            Assert.True(preview.Height > preview.Width);
            Assert.Equal("157", Title().Attribute("X").Value);
        }

        /// <summary>
        /// The tasks printed as a printer job to tasks.ps. The print options, built for a preview
        /// first, share their printer settings with the document.
        /// </summary>
        private PrintDocument PrintTasksToFile(Action<PrintProjectRequestArgs> setup = null)
        {
            // A preview print first, so the print options exist and share their printer settings
            // with the document before those settings are changed to print to a file.
            Print(PrintProjectRequestArgs.PrintViews.TASK_GANTT_VIEW);
            PrintDocument doc = Field<PrintDocument>(monitor, "printDoc");
            // The standard controller sends the job to the printer settings below instead of
            // keeping images.
            doc.PrintController = new StandardPrintController();
            doc.PrinterSettings.PrintToFile = true;
            doc.PrinterSettings.PrintFileName = Path.Combine(folder, "tasks.ps");
            // The request sets only the view, so every other option keeps its default unless setup
            // changes it.
            PrintProjectRequestArgs args = new PrintProjectRequestArgs { PrintView = PrintProjectRequestArgs.PrintViews.TASK_GANTT_VIEW };
            if (setup != null) setup(args);
            monitor.Print(args);
            return doc;
        }
    }
}
