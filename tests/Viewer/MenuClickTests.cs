/*
 * Opens one small plan from a uniquely named temp file and waits for its viewer to load. It then
 * replays a mouse move, press and release on Reset Sort in the main window's Project menu through
 * the drop-down's protected handlers. The click must close the drop-down and leave the item in the
 * viewer's own menu. Each test starts from reset settings, and Dispose closes the viewers,
 * disposes the form, reloads settings and deletes the file.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DashBoard;
using DashBoard.Properties;
using Xunit;

namespace Tests.Viewer
{
    /// <summary>
    /// A viewer menu item merged into the main window's Project menu, clicked with the mouse.
    /// </summary>
    [Collection("DashBoard settings")]
    public class MenuClickTests : IDisposable
    {
        private readonly string file = Path.Combine(Path.GetTempPath(), "menu-click-" + Guid.NewGuid() + ".xml");
        private readonly DashboardOrganiserForm form = new DashboardOrganiserForm();
        private readonly DashboardController controller = new DashboardController();

        public MenuClickTests()
        {
            Settings.Default.Reset();
            // Starts from an empty recent-files list whatever the stored settings hold.
            Settings.Default.RecentlyOpenedProjects = new System.Collections.ArrayList();
            File.WriteAllText(file, @"<?xml version=""1.0""?><Project xmlns=""http://schemas.microsoft.com/project""><Title>Tiny</Title><Tasks>
<Task><UID>1</UID><ID>1</ID><Name>Design</Name><OutlineLevel>1</OutlineLevel><Start>2024-03-04T08:00:00</Start><Finish>2024-03-05T17:00:00</Finish><Duration>PT16H0M0S</Duration></Task></Tasks></Project>");
            form.RegisterController(controller);
            form.Show();
        }

        public void Dispose()
        {
            controller.CloseMonitors(true, true);
            form.Dispose();
            Settings.Default.Reload();
            File.Delete(file);
        }

        [Fact]
        public void MouseClickOnMergedProjectMenuItemLeavesTheMenuWorking()
        {
            form.OpenProjectFiles(new System.Collections.Generic.List<string> { file });
            MonitorContainer viewer = DashboardController.GetMonitorList().Single(mc => ((MonitorControlProjectBase)mc.Monitor).FileNames.Contains(file));
            // Pumps messages every 20 ms for up to 20 seconds; unlike WaitFor it does not fail on
            // timeout, so a slow load shows up only in the later assertions.
            for (DateTime end = DateTime.Now.AddSeconds(20); !viewer.IsMonitorReady && DateTime.Now < end; Thread.Sleep(20))
                Application.DoEvents();
            ToolStripMenuItem project = (ToolStripMenuItem)typeof(DashboardOrganiserForm).GetField("ProjectToolStripMenuItem", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            project.ShowDropDown();
            ToolStripItem resetSort = project.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Reset Sort");
            // A point two pixels inside the item's top-left corner, in the drop-down's coordinates
            // as given by Bounds.
            MouseEventArgs at = new MouseEventArgs(MouseButtons.Left, 1, resetSort.Bounds.X + 2, resetSort.Bounds.Y + 2, 0);

            // The mouse's way through the drop-down: move over the item, press, release.
            foreach (string step in new[] { "OnMouseMove", "OnMouseDown", "OnMouseUp" })
                typeof(ToolStripDropDown).GetMethod(step, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(project.DropDown, new object[] { at });
            Application.DoEvents();

            Assert.False(project.DropDown.Visible);
            // Reset Sort comes from the viewer's MonitorMenus, so the click must leave it among
            // that menu's items.
            Assert.Contains(resetSort, viewer.Monitor.MonitorMenus.Items.Cast<ToolStripItem>());
        }
    }
}
