/*
 * Exercises the explorer control inside a real WinForms form, fed by an in-memory tree of
 * resources. Resource implements the resource interface with fixed rights and a parent link, and
 * Explorer hands the control its chosen top-level list through the GetResources override. Show
 * builds a root folder holding one subfolder and two files, hosts the control, calls Activated and
 * pumps messages so the tree and list are filled before a test reads them. Find and RightClick
 * reach the inner tree, list and context menu, the menu through the control's own message
 * handling. Drag data is checked on its own, through the library's internal data object made by
 * reflection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ExplorerControlLibrary;
using ObraRo;
using Xunit;

namespace Tests.Explorer
{
    public class ExplorerControlTests
    {
        // A server item: folders know their children, files write their name into the download.
        class Resource : IExplorerResource
        {
            public string Name { get; set; }
            public Resource Parent;
            public List<IExplorerResource> Children = new List<IExplorerResource>();
            public ExplorerControl.RESOURCE_TYPES ResourceType { get; set; }
            public bool IsOwner { get; set; }
            public string OwnerEmail { get; set; }
            public string TempFolder;
            public int Downloads;

            public Resource(string name, Resource parent, ExplorerControl.RESOURCE_TYPES type)
            {
                Name = name; Parent = parent; ResourceType = type;
                // Registering with the parent here gives GetChildResources the creation order:
                // under Root that is Sub, b.mpp, a.xml, which the list then reorders.
                if (parent != null) parent.Children.Add(this);
            }
            public string Filename => Name;
            public string OriginalFileLocation => null;
            public string ID => Name;
            public DateTime LastUpdated => DateTime.MinValue;
            public bool IsViewable => true;
            public void Activate() { }
            public List<IExplorerResource> GetChildResources() => Children;
            public void ClearBold(bool recursive) { }
            public bool IsRoot => Parent == null;
            public bool HasViewRights => true;
            public bool HasDeleteRights => true;
            public bool HasEditRights => true;
            public bool HasEditAccessRights => true;
            public bool IsParent(IExplorerResource parent) => Parent == parent;
            public bool IsShared => false;
            public bool HasError => false;
            public string ErrorMessage => null;
            public bool IsEqual(IExplorerResource other) => other == this;
            public SystemFileInfo.FileInfo GetFileInfo() => new SystemFileInfo.FileInfo();
            public string GetTempFileName(bool overwrite) => Path.Combine(TempFolder, Name);
            /// <summary>
            /// A null prefix becomes an empty segment, which Path.Combine skips, so the name lands
            /// directly in TempFolder; with prefix "F" a child named c.mpp lands in
            /// TempFolder/F/c.mpp, the path the drag test reads back.
            /// </summary>
            public string GetTempFileName(bool overwrite, string prefixPath) => Path.Combine(TempFolder, prefixPath ?? "", Name);
            public string GetSizeString() => "1 KB";
            public string GetOwners() => OwnerEmail;
            public void SendMailToOwner() { }
            public bool Edit(IExplorerResource parent, Image image) => false;
            public bool EditAccessRights(IExplorerResource parent, Image image) => false;
            public event EventHandler OnDownloadResourceCancelledEvent;
            /// <summary>
            /// Counts calls so a test can prove a download happened exactly once, and writes the
            /// resource name as content so each file shows which resource produced it.
            /// </summary>
            public bool Download(string filename, bool showUI)
            {
                Downloads++;
                // The directory is created first because a folder's child is written into a
                // subfolder that does not exist yet.
                Directory.CreateDirectory(Path.GetDirectoryName(filename));
                File.WriteAllText(filename, Name);
                return true;
            }
            public bool IsSecureFile => false;
            public bool IsProjectType => Name.EndsWith(".mpp");
            public string OpenViewerDescriptor => "Open in viewer";
            public string ActivateDescriptor => "Open";
        }

        // As the server explorer does: the resources come from GetResources.
        class Explorer : ExplorerControl
        {
            public List<IExplorerResource> Resources = new List<IExplorerResource>();
            protected override List<IExplorerResource> GetResources() => Resources;
        }

        /// <summary>
        /// Searches depth-first in child order and returns the first control of type T, or null
        /// when none exists, so with several TreeViews the first one found wins.
        /// </summary>
        static T Find<T>(Control parent) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T) return (T)c;
                T found = Find<T>(c);
                if (found != null) return found;
            }
            return null;
        }

        // As a right-click does: WM_CONTEXTMENU opens the control's menu with the control as its source.
        static void RightClick(Control c)
        {
            // WndProc is protected, so it is reached by reflection; the control's handle goes in
            // as the message source, and an lParam of -1 marks the menu as opened from the
            // keyboard rather than at a mouse position.
            typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(c, new object[] { Message.Create(c.Handle, 0x7B, c.Handle, new IntPtr(-1)) });
        }

        Explorer explorer;
        Form form;

        /// <summary>
        /// Builds a fresh control and form for each test.
        /// </summary>
        void Show()
        {
            explorer = new Explorer();
            form = new Form();
            Resource root = new Resource("Root", null, ExplorerControl.RESOURCE_TYPES.FOLDER);
            Resource sub = new Resource("Sub", root, ExplorerControl.RESOURCE_TYPES.FOLDER);
            new Resource("b.mpp", root, ExplorerControl.RESOURCE_TYPES.FILE) { IsOwner = true };
            new Resource("a.xml", root, ExplorerControl.RESOURCE_TYPES.FILE) { OwnerEmail = "ann@example.org" };
            // Only the two folders are listed as resources; the two files reach the control only
            // as children of Root.
            explorer.Resources.AddRange(new IExplorerResource[] { root, sub });
            form.Controls.Add(explorer);
            form.Show();
            // Activated loads the resources, and DoEvents then runs the queued window messages so
            // tree and list are filled before the asserts.
            explorer.Activated();
            Application.DoEvents();
        }

        [Fact]
        public void FoldersFillTreeAndListSortsWithArrow()
        {
            Show();
            TreeView tree = Find<TreeView>(explorer);
            ListView list = Find<ListView>(explorer);

            // The first tree node is Root, and its first child is the subfolder.
            Assert.Equal("Sub", tree.Nodes[0].Nodes[0].Text);
            // Ascending by name with folders ahead of files: Sub, then a.xml before b.mpp,
            // although b.mpp was created first; the name column carries an up arrow for this
            // order.
            Assert.Equal(new[] { "Sub", "a.xml", "b.mpp" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
            Assert.EndsWith("\u25B2", list.Columns[0].Text);

            // A second click on the name column sorts it the other way: files first, folders last.
            typeof(ListView).GetMethod("OnColumnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { new ColumnClickEventArgs(0) });
            // OnColumnClick is protected, so it is raised by reflection just as a header click
            // would raise it; the reversed order is checked here along with the arrow turning to
            // point down.
            Assert.Equal(new[] { "b.mpp", "a.xml", "Sub" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
            Assert.EndsWith("\u25BC", list.Columns[0].Text);
            form.Dispose();
        }

        [Fact]
        public void ContextMenuOffersPublishToOwnerAndMailToOthers()
        {
            Show();
            ListView list = Find<ListView>(explorer);
            ContextMenuStrip menu = list.ContextMenuStrip;
            // Searches the menu including its submenus and takes the first match; an unknown name
            // fails with an index exception.
            Func<string, ToolStripItem> item = name => menu.Items.Find(name, true)[0];

            // a.xml is not owned but has an owner address, so mail is offered with that address in
            // its text and publish is hidden.
            list.Items.Cast<ListViewItem>().Single(i => i.Text == "a.xml").Selected = true;
            RightClick(list);
            Assert.True(item("mailToolStripMenuItem").Available);
            Assert.Contains("ann@example.org", item("mailToolStripMenuItem").Text);
            Assert.False(item("publishToolStripMenuItem").Available);
            // Closing the menu lets the next right-click open it afresh for the new selection.
            menu.Close();

            // The selection is cleared first so the menu reflects only b.mpp, which is owned and
            // has no owner address: publish is shown and mail is hidden.
            list.SelectedItems.Clear();
            list.Items.Cast<ListViewItem>().Single(i => i.Text == "b.mpp").Selected = true;
            RightClick(list);
            Assert.True(item("publishToolStripMenuItem").Available);
            Assert.False(item("mailToolStripMenuItem").Available);
            menu.Close();
            form.Dispose();
        }

        [Fact]
        public void DraggedItemsAreDownloadedOnlyWhenDropped()
        {
            // A unique temp folder per run keeps downloads from clashing with earlier runs.
            string temp = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Resource file = new Resource("a.xml", null, ExplorerControl.RESOURCE_TYPES.FILE) { TempFolder = temp };
            Resource folder = new Resource("F", null, ExplorerControl.RESOURCE_TYPES.FOLDER) { TempFolder = temp };
            Resource child = new Resource("c.mpp", folder, ExplorerControl.RESOURCE_TYPES.FILE) { TempFolder = temp };
            // ExplorerDataObject is not public, so it is loaded by name from the library assembly
            // and built with the resources being dragged.
            Type type = typeof(ExplorerControl).Assembly.GetType("ExplorerControlLibrary.ExplorerDataObject");
            IDataObject data = (IDataObject)Activator.CreateInstance(type, new List<IExplorerResource> { file, folder });
            // Building the data object downloads nothing; only a drop request does.
            Assert.Equal(0, file.Downloads);

            string[] files = (string[])data.GetData(DataFormats.FileDrop);
            // A second request, as a drop target may make, must not download again, so both counts
            // stay at one.
            data.GetData(DataFormats.FileDrop);

            // The file drop list holds the file's path and the folder's path, and the folder's
            // child has been downloaded inside that folder.
            Assert.Equal(new[] { Path.Combine(temp, "a.xml"), Path.Combine(temp, "F") }, files);
            Assert.Equal("c.mpp", File.ReadAllText(Path.Combine(temp, "F", "c.mpp")));
            Assert.Equal(1, file.Downloads);
            Assert.Equal(1, child.Downloads);
            Directory.Delete(temp, true);
        }
    }
}
