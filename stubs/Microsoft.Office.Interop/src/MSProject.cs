// Stand-in for MS Project automation (Microsoft.Office.Interop.MSProject): there is no MS Project
// here, so ApplicationClass is a small in-memory host. Like the real program it is one instance
// per machine: every ApplicationClass sees the same open projects. Projects hold the tasks,
// resources, assignments, timephased values and table columns the caller writes, so they can be
// read back; nothing is calculated, drawn or written to disk.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.MSProject
{
    public class ApplicationClass
    {
        private static readonly List<Project> projects = new List<Project>();
        private static readonly Cell activeCell = new Cell();
        private static Selection activeSelection = new Selection(new List<Task>(), new List<Resource>());
        private static PjWindowState windowState = PjWindowState.pjNormal;

        public bool Visible { get; set; }

        public bool ScreenUpdating { get; set; }

        public PjWindowState WindowState
        {
            get { return windowState; }
            set { windowState = value; }
        }

        public string Version
        {
            // This stub always gives this fixed text, while MS Project gives its version number.
            get { return "stand-in"; }
        }

        public string OperatingSystem
        {
            get { return Environment.OSVersion.ToString(); }
        }

        public Project ActiveProject
        {
            get { lock (projects) { return projects.Count == 0 ? null : projects[projects.Count - 1]; } }
        }

        public Windows Windows
        {
            get { lock (projects) { return new Windows(projects.Count); } }
        }

        public Cell ActiveCell
        {
            get { return activeCell; }
        }

        public Selection ActiveSelection
        {
            get { return activeSelection; }
        }

        /// <summary>
        /// Opens (or activates, when already open) the project file; its content is not read, so a
        /// newly opened project starts empty. A missing file fails as in MS Project.
        /// </summary>
        public bool FileOpen(object Name, object ReadOnly = null, object Merge = null, object TaskInformation = null, object Table = null,
            object Sheet = null, object NoAuto = null, object UserID = null, object Password = null, object WriteResPassword = null,
            object IgnoreReadOnlyRecommended = null, object PoolOpen = null, object FormatID = null, object Format = null,
            object OpenPool = null, object DoNotLoadFromEnterprise = null)
        {
            // ReadOnly, Password, Merge and the other options are ignored here, while MS Project
            // applies them when it opens the file.
            string fileName = Convert.ToString(Name, CultureInfo.InvariantCulture);
            lock (projects)
            {
                Project project = projects.Find(p => string.Equals(p.FullName, fileName, StringComparison.OrdinalIgnoreCase));
                if (project == null)
                {
                    if (!File.Exists(fileName))
                    {
                        throw new COMException("The file " + fileName + " could not be found.", unchecked((int)0x800A03EC));
                    }
                    project = new Project(fileName);
                }
                projects.Remove(project);
                projects.Add(project);
            }
            return true;
        }

        public bool FileSave()
        {
            Project project = ActiveProject;
            if (project == null)
            {
                return false;
            }
            project.Saved = true;
            return true;
        }

        public bool SaveProjectIfDirty(string alertText)
        {
            Project project = ActiveProject;
            return project == null || project.Saved || FileSave();
        }

        public void FileClose(object Save = null, object NoAuto = null)
        {
            Project project = ActiveProject;
            if (project == null)
            {
                return;
            }
            // Any Save value other than pjSave closes the project unsaved and without asking,
            // while MS Project asks the user when Save is pjPromptSave.
            if (Save is PjSaveType && (PjSaveType)Save == PjSaveType.pjSave)
            {
                FileSave();
            }
            lock (projects)
            {
                projects.Remove(project);
            }
        }

        public void Quit(object SaveChanges = null)
        {
            while (ActiveProject != null)
            {
                FileClose(SaveChanges);
            }
        }

        /// <summary>
        /// Publishing needs a Project Server, which the stand-in projects never name.
        /// </summary>
        public void PublishProjectPlan(object Visible = null, object AllowDialog = null)
        {
            throw new COMException("No Project Server is available.");
        }

        public void AppMinimize()
        {
            windowState = PjWindowState.pjMinimized;
        }

        // Views, tables, detail styles and scrolling only change what MS Project shows.
        public void ViewApply(object Name, object SinglePane = null, object Toggle = null) { }

        public void TableApply(object Name) { }

        public void DetailStylesAdd(object Item) { }

        public void EditGoTo(object ID = null, object Date = null) { }

        public void SelectAll()
        {
            Project project = ActiveProject;
            activeSelection = project == null
                ? new Selection(new List<Task>(), new List<Resource>())
                : new Selection(new List<Task>(project.Tasks.Items), new List<Resource>(project.Resources.Items));
        }

        /// <summary>
        /// Makes the task on the given 1-based row the active cell and the selection.
        /// </summary>
        public void SelectTaskCell(object Row = null, object Column = null, object RowRelative = null)
        {
            Project project = ActiveProject;
            // Column and RowRelative are ignored, so Row always counts from the first task. In MS
            // Project, Row can be an offset from the active cell.
            Task task = project == null ? null : project.Tasks.AtRow(Row);
            activeCell.Task = task;
            activeCell.Resource = null;
            activeSelection = new Selection(task == null ? new List<Task>() : new List<Task> { task }, new List<Resource>());
        }

        public void SelectResourceCell(object Row = null, object Column = null, object RowRelative = null)
        {
            Project project = ActiveProject;
            Resource resource = project == null ? null : project.Resources.AtRow(Row);
            activeCell.Task = null;
            activeCell.Resource = resource;
            activeSelection = new Selection(new List<Task>(), resource == null ? new List<Resource>() : new List<Resource> { resource });
        }

        /// <summary>
        /// Selects the row of the active cell.
        /// </summary>
        public void SelectRow(object Row = null, object RowRelative = null, object Add = null, object Height = null, object HeightRelative = null)
        {
            activeSelection = new Selection(activeCell.Task == null ? new List<Task>() : new List<Task> { activeCell.Task },
                activeCell.Resource == null ? new List<Resource>() : new List<Resource> { activeCell.Resource });
        }
    }

    public class Windows
    {
        internal Windows(int count)
        {
            Count = count;
        }

        public int Count { get; private set; }
    }

    public class Cell
    {
        public Task Task { get; internal set; }

        public Resource Resource { get; internal set; }
    }

    public class Selection
    {
        internal Selection(List<Task> tasks, List<Resource> resources)
        {
            Tasks = new Tasks(null, tasks);
            Resources = new Resources(null, resources);
        }

        public Tasks Tasks { get; private set; }

        public Resources Resources { get; private set; }
    }

    public class EventInfo
    {
        public bool Cancel { get; set; }
    }

    public interface _IProjectDoc
    {
        string FullName { get; }

        Tasks Tasks { get; }
    }

    public class Project : _IProjectDoc
    {
        internal int nextTaskUniqueID = 1;
        internal int nextResourceUniqueID = 1;

        internal Project(string fullName)
        {
            FullName = fullName;
            Saved = true;
            Tasks = new Tasks(this, new List<Task>());
            Resources = new Resources(this, new List<Resource>());
            Subprojects = new Subprojects();
            TaskTables = new Tables();
            ResourceTables = new Tables();
        }

        public string FullName { get; private set; }

        public string Name
        {
            get { return Path.GetFileName(FullName); }
        }

        public bool Saved { get; set; }

        public string ServerPath
        {
            get { return string.Empty; }
        }

        public string ServerURL
        {
            get { return string.Empty; }
        }

        public Tasks Tasks { get; private set; }

        public Resources Resources { get; private set; }

        public Subprojects Subprojects { get; private set; }

        public Tables TaskTables { get; private set; }

        public Tables ResourceTables { get; private set; }

        public void Activate()
        {
            new ApplicationClass().FileOpen(FullName);
        }
    }

    /// <summary>
    /// The indexed property Tasks.UniqueID[id] / Resources.UniqueID[id].
    /// </summary>
    public class UniqueIDIndexer<T>
    {
        private readonly Func<int, T> lookup;

        internal UniqueIDIndexer(Func<int, T> lookup)
        {
            this.lookup = lookup;
        }

        public T this[int uniqueID]
        {
            get { return lookup(uniqueID); }
        }
    }

    /// <summary>
    /// A 1-based collection of tasks or resources; the project's own one can add items.
    /// </summary>
    public abstract class ItemCollection<T> : IEnumerable where T : ProjectItem
    {
        protected readonly Project project;
        internal readonly List<T> Items;

        internal ItemCollection(Project project, List<T> items)
        {
            this.project = project;
            Items = items;
        }

        public int Count
        {
            get { return Items.Count; }
        }

        public T this[object index]
        {
            // An index outside 1..Count throws ArgumentOutOfRangeException here, not the
            // COMException that MS Project raises.
            get { return Items[Convert.ToInt32(index, CultureInfo.InvariantCulture) - 1]; }
        }

        public UniqueIDIndexer<T> UniqueID
        {
            get { return new UniqueIDIndexer<T>(get_UniqueID); }
        }

        /// <summary>
        /// Fails with a COMException when no item has that unique ID, as MS Project does.
        /// </summary>
        public T get_UniqueID(int uniqueID)
        {
            T item = Items.Find(i => i.UniqueID == uniqueID);
            if (item == null)
            {
                throw new COMException("The argument value is not valid.", unchecked((int)0x800A03EC));
            }
            return item;
        }

        public IEnumerator GetEnumerator()
        {
            return Items.GetEnumerator();
        }

        internal T AtRow(object row)
        {
            int index = Convert.ToInt32(row, CultureInfo.InvariantCulture) - 1;
            return index >= 0 && index < Items.Count ? Items[index] : null;
        }

        /// <summary>
        /// Inserts before the item with ID Before, or appends when Before is missing.
        /// </summary>
        protected T Insert(T item, object name, object before)
        {
            item.Name = Convert.ToString(name, CultureInfo.CurrentCulture);
            int index = before == null || before is Missing ? Items.Count : Convert.ToInt32(before, CultureInfo.InvariantCulture) - 1;
            Items.Insert(Math.Max(0, Math.Min(index, Items.Count)), item);
            project.Saved = false;
            return item;
        }
    }

    public class Tasks : ItemCollection<Task>
    {
        internal Tasks(Project project, List<Task> items)
            : base(project, items)
        {
        }

        public Task Add(object Name, object Before = null)
        {
            return Insert(new Task(project, project.nextTaskUniqueID++), Name, Before);
        }
    }

    public class Resources : ItemCollection<Resource>
    {
        internal Resources(Project project, List<Resource> items)
            : base(project, items)
        {
        }

        public Resource Add(object Name, object Before = null)
        {
            return Insert(new Resource(project, project.nextResourceUniqueID++), Name, Before);
        }
    }

    /// <summary>
    /// Field values and timephased values of a task, resource or assignment.
    /// </summary>
    public abstract class FieldOwner
    {
        internal readonly Project project;
        private readonly Dictionary<string, object> fields = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        internal FieldOwner(Project project)
        {
            this.project = project;
        }

        protected object G([CallerMemberName] string name = null)
        {
            object value;
            return fields.TryGetValue(name, out value) ? value : null;
        }

        protected void S(object value, [CallerMemberName] string name = null)
        {
            fields[name] = value;
            project.Saved = false;
        }

        /// <summary>
        /// Timephased values are kept per data type and day: item n of the result covers day n
        /// from StartDate on, in steps of Count days (only days are used as the unit).
        /// </summary>
        public TimeScaleValues TimeScaleData(object StartDate, object EndDate, object Type = null, object TimeScaleUnit = null, object Count = null)
        {
            DateTime start = Convert.ToDateTime(StartDate, CultureInfo.CurrentCulture).Date;
            DateTime end = Convert.ToDateTime(EndDate, CultureInfo.CurrentCulture).Date;
            int step = Count == null || Count is Missing ? 1 : Math.Max(1, Convert.ToInt32(Count, CultureInfo.InvariantCulture));
            List<TimeScaleValue> values = new List<TimeScaleValue>();
            for (DateTime day = start; day <= end; day = day.AddDays(step))
            {
                values.Add(new TimeScaleValue(this, "timephased:" + Convert.ToString(Type, CultureInfo.InvariantCulture) + ":" + day.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)));
            }
            return new TimeScaleValues(values);
        }

        internal object this[string key]
        {
            get { return G(key); }
            set { S(value, key); }
        }
    }

    public abstract partial class ProjectItem : FieldOwner
    {
        internal ProjectItem(Project project, int uniqueID)
            : base(project)
        {
            UniqueID = uniqueID;
        }

        public int UniqueID { get; private set; }

        public string Name
        {
            get { return (string)G(); }
            set { S(value); }
        }

        /// <summary>
        /// Sets a field by its constant: pjTaskText1 and pjResourceText1 both address Text1.
        /// </summary>
        public void SetField(PjField FieldID, string Value)
        {
            this[FieldName(FieldID)] = Value;
        }

        public string GetField(PjField FieldID)
        {
            return Convert.ToString(this[FieldName(FieldID)], CultureInfo.CurrentCulture) ?? string.Empty;
        }

        private static string FieldName(PjField field)
        {
            string name = field.ToString();
            foreach (string prefix in new[] { "pjTask", "pjResource" })
            {
                if (name.StartsWith(prefix, StringComparison.Ordinal))
                {
                    return name.Substring(prefix.Length);
                }
            }
            return name;
        }
    }

    public partial class Task : ProjectItem
    {
        private readonly List<Assignment> assignments = new List<Assignment>();

        internal Task(Project project, int uniqueID)
            : base(project, uniqueID)
        {
            // Flags MS Project always answers for a new task.
            ExternalTask = false;
            Manual = false;
            Active = true;
        }

        public int ID
        {
            get { return project.Tasks.Items.IndexOf(this) + 1; }
        }

        /// <summary>
        /// OutlineLevel is private here, while MS Project exposes it as a public read/write
        /// property. An unset level counts as 1.
        /// </summary>
        private int OutlineLevel
        {
            get
            {
                object level = this["OutlineLevel"];
                return level == null ? 1 : Convert.ToInt32(level, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// The nearest task above this one with a lower outline level.
        /// </summary>
        public Task OutlineParent
        {
            get
            {
                List<Task> all = project.Tasks.Items;
                for (int i = all.IndexOf(this) - 1; i >= 0; i--)
                {
                    if (all[i].OutlineLevel < OutlineLevel)
                    {
                        return all[i];
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// The tasks directly below this one in the outline.
        /// </summary>
        public Tasks OutlineChildren
        {
            get
            {
                List<Task> children = new List<Task>();
                List<Task> all = project.Tasks.Items;
                for (int i = all.IndexOf(this) + 1; i < all.Count && all[i].OutlineLevel > OutlineLevel; i++)
                {
                    if (all[i].OutlineParent == this)
                    {
                        children.Add(all[i]);
                    }
                }
                return new Tasks(null, children);
            }
        }

        /// <summary>
        /// Names of the assigned resources, separated by commas or semicolons; an optional unit
        /// suffix in brackets is ignored. Setting it adds and removes assignments to match.
        /// </summary>
        public object ResourceNames
        {
            get { return G(); }
            // Only assignments are made here. A name that is not among the project's resources is
            // not added to Resources, while MS Project adds it to the resource sheet.
            set
            {
                S(value);
                List<string> names = new List<string>();
                foreach (string part in Convert.ToString(value, CultureInfo.CurrentCulture).Split(',', ';'))
                {
                    string name = part.Split('[')[0].Trim();
                    if (name.Length > 0)
                    {
                        names.Add(name);
                    }
                }
                assignments.RemoveAll(a => !names.Contains(a.ResourceName));
                foreach (string name in names)
                {
                    if (!assignments.Exists(a => a.ResourceName == name))
                    {
                        assignments.Add(new Assignment(project, name));
                    }
                }
            }
        }

        public Assignments Assignments
        {
            get { return new Assignments(assignments); }
        }

        /// <summary>
        /// This stub does nothing here, while MS Project expands the task's subtasks in the view.
        /// </summary>
        public void OutlineShowSubTasks() { }

        /// <summary>
        /// Removes the task together with its subtasks.
        /// </summary>
        public void Delete()
        {
            List<Task> all = project.Tasks.Items;
            int index = all.IndexOf(this);
            int count = 1;
            while (index + count < all.Count && all[index + count].OutlineLevel > OutlineLevel)
            {
                count++;
            }
            all.RemoveRange(index, count);
            project.Saved = false;
        }
    }

    public partial class Resource : ProjectItem
    {
        internal Resource(Project project, int uniqueID)
            : base(project, uniqueID)
        {
        }

        public int ID
        {
            get { return project.Resources.Items.IndexOf(this) + 1; }
        }

        public void Delete()
        {
            // The resource's assignments stay on their tasks here, while MS Project removes them
            // together with the resource.
            project.Resources.Items.Remove(this);
            project.Saved = false;
        }
    }

    public partial class Assignment : FieldOwner
    {
        internal Assignment(Project project, string resourceName)
            : base(project)
        {
            ResourceName = resourceName;
        }

        public string ResourceName { get; private set; }
    }

    public class Assignments : IEnumerable
    {
        private readonly List<Assignment> items;

        internal Assignments(List<Assignment> items)
        {
            this.items = items;
        }

        public int Count
        {
            get { return items.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    public class TimeScaleValues
    {
        private readonly List<TimeScaleValue> values;

        internal TimeScaleValues(List<TimeScaleValue> values)
        {
            this.values = values;
        }

        public int Count
        {
            get { return values.Count; }
        }

        public TimeScaleValue this[object index]
        {
            get { return values[Convert.ToInt32(index, CultureInfo.InvariantCulture) - 1]; }
        }
    }

    public class TimeScaleValue
    {
        private readonly FieldOwner owner;
        private readonly string key;

        internal TimeScaleValue(FieldOwner owner, string key)
        {
            this.owner = owner;
            this.key = key;
        }

        /// <summary>
        /// An empty period reads as an empty string, as in MS Project.
        /// </summary>
        public object Value
        {
            get { return owner[key] ?? string.Empty; }
            set { owner[key] = value; }
        }
    }

    public class Subproject
    {
        public Project SourceProject { get; internal set; }
    }

    /// <summary>
    /// Inserted subprojects are not modelled, so the list stays empty.
    /// </summary>
    public class Subprojects
    {
        private readonly List<Subproject> items = new List<Subproject>();

        public int Count
        {
            get { return items.Count; }
        }

        public Subproject this[object index]
        {
            get { return items[Convert.ToInt32(index, CultureInfo.InvariantCulture) - 1]; }
        }
    }

    /// <summary>
    /// The task or resource tables by name; a table is created the first time it is named.
    /// </summary>
    public class Tables
    {
        private readonly Dictionary<string, Table> tables = new Dictionary<string, Table>(StringComparer.OrdinalIgnoreCase);

        public Table this[object name]
        {
            get
            {
                string key = Convert.ToString(name, CultureInfo.InvariantCulture);
                Table table;
                if (!tables.TryGetValue(key, out table))
                {
                    // For a table name that does not exist, this stub creates an empty table,
                    // while MS Project raises an error.
                    table = new Table();
                    tables.Add(key, table);
                }
                return table;
            }
        }
    }

    public class Table
    {
        private readonly TableFields tableFields = new TableFields();

        public TableFields TableFields
        {
            get { return tableFields; }
        }

        public void Apply() { }
    }

    public class TableFields : IEnumerable
    {
        private readonly List<TableField> items = new List<TableField>();

        public TableField Add(PjField Field, object Align = null, object Width = null, string Title = null, object AlignTitle = null, object Before = null, bool WrapText = false)
        {
            TableField tableField = new TableField(Field, Title);
            int index = Before == null || Before is Missing ? items.Count : Convert.ToInt32(Before, CultureInfo.InvariantCulture) - 1;
            items.Insert(Math.Max(0, Math.Min(index, items.Count)), tableField);
            return tableField;
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    public class TableField
    {
        internal TableField(PjField field, string title)
        {
            Field = field;
            Title = title;
        }

        public PjField Field { get; private set; }

        public string Title { get; private set; }
    }
}
