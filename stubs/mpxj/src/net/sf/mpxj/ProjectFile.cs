// Stand-in for net.sf.mpxj.ProjectFile of the MPXJ plan-file library, written from the
// program's calls: the whole plan (header, tasks, resources, assignments, calendars), the
// look-ups by ID and unique ID, and the edits the program's plan writer makes (add, remove,
// renumber, rebuild the outline).
using System.Collections.Generic;
using Integer = java.lang.Integer;
using List = java.util.List;

namespace net.sf.mpxj
{
    public sealed class ProjectFile
    {
        private readonly ProjectHeader header;
        private string projectFilePath;
        private readonly java.util.ArrayList allTasks = new java.util.ArrayList();
        private readonly java.util.ArrayList childTasks = new java.util.ArrayList();
        private readonly java.util.ArrayList allResources = new java.util.ArrayList();
        private readonly java.util.ArrayList allAssignments = new java.util.ArrayList();
        private readonly java.util.ArrayList baseCalendars = new java.util.ArrayList();
        private readonly java.util.ArrayList resourceCalendars = new java.util.ArrayList();
        private readonly java.util.HashMap taskAliases = new java.util.HashMap();
        private readonly java.util.HashMap resourceAliases = new java.util.HashMap();

        /// <summary>Microsoft Project's field IDs of the custom fields a file defined (by field).</summary>
        internal readonly Dictionary<FieldType, string> CustomFieldIds = new Dictionary<FieldType, string>();

        public ProjectFile() { header = new ProjectHeader(this); }

        public ProjectHeader getProjectHeader() { return header; }
        public string getProjectFilePath() { return projectFilePath; }
        public void setProjectFilePath(string value) { projectFilePath = value; }

        /// <summary>Every task in file order (by ID after updateStructure).</summary>
        public List getAllTasks() { return allTasks; }
        public List getAllResources() { return allResources; }
        public List getAllResourceAssignments() { return allAssignments; }
        public List getBaseCalendars() { return baseCalendars; }
        public List getResourceCalendars() { return resourceCalendars; }
        /// <summary>Field aliases (FieldType to alias text) for task and resource fields.</summary>
        public java.util.Map getTaskFieldAliasMap() { return taskAliases; }
        public java.util.Map getResourceFieldAliasMap() { return resourceAliases; }

        /// <summary>The value lists (values and their descriptions) a file defines for custom task fields.</summary>
        internal readonly Dictionary<FieldType, java.util.ArrayList> TaskValueLists = new Dictionary<FieldType, java.util.ArrayList>();
        internal readonly Dictionary<FieldType, java.util.ArrayList> TaskDescriptionLists = new Dictionary<FieldType, java.util.ArrayList>();
        public List getTaskFieldValueList(TaskField field) { java.util.ArrayList l; return TaskValueLists.TryGetValue(field, out l) ? l : null; }
        public List getTaskFieldDescriptionList(TaskField field) { java.util.ArrayList l; return TaskDescriptionLists.TryGetValue(field, out l) ? l : null; }
        /// <summary>Graphical indicator criteria come only from the binary format, which is not read here.</summary>
        public GraphicalIndicator getGraphicalIndicator(FieldType field) { return null; }

        /// <summary>Views and tables come only from the binary format, which is not read here.</summary>
        public List getViews() { return new java.util.ArrayList(); }
        public List getTables() { return new java.util.ArrayList(); }
        /// <summary>The binary format's version; 0 for the XML and MPX formats read here.</summary>
        public int getMppFileType() { return 0; }
        /// <summary>The shared resource pool; only the binary format names one.</summary>
        public SubProject getResourceSubProject() { return null; }

        /// <summary>The inserted projects named by summary tasks.</summary>
        public List getSubProjects()
        {
            java.util.ArrayList result = new java.util.ArrayList();
            foreach (Task t in allTasks)
                if (t.getSubProject() != null && !t.getExternalTask()) result.add(t.getSubProject());
            return result;
        }

        public Task getTaskByUniqueID(Integer id) { return FindTask(TaskField.UNIQUE_ID, id); }
        public Task getTaskByID(Integer id) { return FindTask(TaskField.ID, id); }
        public Resource getResourceByUniqueID(Integer id) { return FindResource(ResourceField.UNIQUE_ID, id); }
        public Resource getResourceByID(Integer id) { return FindResource(ResourceField.ID, id); }

        private Task FindTask(TaskField field, Integer id)
        {
            if (id == null) return null;
            foreach (Task t in allTasks)
                if (id.Equals(t.getCurrentValue(field))) return t;
            return null;
        }

        private Resource FindResource(ResourceField field, Integer id)
        {
            if (id == null) return null;
            foreach (Resource r in allResources)
                if (id.Equals(r.getCurrentValue(field))) return r;
            return null;
        }

        public ProjectCalendar getBaseCalendarByUniqueID(Integer id)
        {
            foreach (ProjectCalendar c in baseCalendars)
                if (id != null && id.Equals(c.getUniqueID())) return c;
            return null;
        }

        public ProjectCalendar getBaseCalendar(string name)
        {
            foreach (ProjectCalendar c in baseCalendars)
                if (string.Equals(c.getName(), name, System.StringComparison.OrdinalIgnoreCase)) return c;
            return null;
        }

        /// <summary>The project calendar: the one the header names, else "Standard", else the first.</summary>
        public ProjectCalendar getCalendar()
        {
            ProjectCalendar c = getBaseCalendar(header.getCalendarName()) ?? getBaseCalendar("Standard");
            return c ?? (baseCalendars.size() > 0 ? (ProjectCalendar)baseCalendars.get(0) : null);
        }

        public ProjectCalendar addBaseCalendar() { ProjectCalendar c = new ProjectCalendar(this); baseCalendars.add(c); return c; }
        public ProjectCalendar addResourceCalendar() { ProjectCalendar c = new ProjectCalendar(this); resourceCalendars.add(c); return c; }

        /// <summary>A new top-level task at the end of the list, with no ID yet.</summary>
        public Task addTask()
        {
            Task task = new Task(this, null);
            allTasks.add(task);
            childTasks.add(task);
            return task;
        }

        /// <summary>A new task under <paramref name="parent"/> (used by the readers).</summary>
        internal Task AddTask(Task parent)
        {
            Task task = new Task(this, parent);
            allTasks.add(task);
            (parent == null ? childTasks : parent.Children).add(task);
            return task;
        }

        public Resource addResource()
        {
            Resource resource = new Resource(this);
            allResources.add(resource);
            return resource;
        }

        internal ResourceAssignment NewAssignment(Task task) { return new ResourceAssignment(this, task); }

        internal void AddAssignment(ResourceAssignment assignment)
        {
            allAssignments.add(assignment);
            assignment.getTask().Assignments.add(assignment);
        }

        internal void RemoveAssignment(ResourceAssignment assignment) { allAssignments.remove((object)assignment); }

        /// <summary>Removes the task with its subtasks, assignments and the links that point at it.</summary>
        public void removeTask(Task task)
        {
            foreach (Task child in new List<object>(task.Children.toArray()).ConvertAll(o => (Task)o))
                removeTask(child);
            foreach (ResourceAssignment a in new List<object>(task.Assignments.toArray()).ConvertAll(o => (ResourceAssignment)o))
                a.remove();
            allTasks.remove((object)task);
            (task.getParentTask() == null ? childTasks : task.getParentTask().Children).remove((object)task);
            foreach (Task t in allTasks)
            {
                RemoveLinks(t.getPredecessors(), task);
                RemoveLinks(t.getSuccessors(), task);
            }
        }

        private static void RemoveLinks(List relations, Task target)
        {
            if (relations == null) return;
            for (int i = relations.size() - 1; i >= 0; i--)
                if (((Relation)relations.get(i)).getTargetTask() == target) relations.remove(i);
        }

        /// <summary>Removes the resource and its assignments.</summary>
        public void removeResource(Resource resource)
        {
            foreach (ResourceAssignment a in new List<object>(resource.Assignments.toArray()).ConvertAll(o => (ResourceAssignment)o))
                a.remove();
            allResources.remove((object)resource);
        }

        /// <summary>The next free task ID (highest ID + 1).</summary>
        public int getTaskID() { return NextTask(TaskField.ID); }
        public int getTaskUniqueID() { return NextTask(TaskField.UNIQUE_ID); }
        public int getResourceID() { return NextResource(ResourceField.ID); }
        public int getResourceUniqueID() { return NextResource(ResourceField.UNIQUE_ID); }

        private int NextTask(TaskField field)
        {
            int max = 0;
            foreach (Task t in allTasks) { Integer v = t.getCurrentValue(field) as Integer; if (v != null && v.intValue() > max) max = v.intValue(); }
            return max + 1;
        }

        private int NextResource(ResourceField field)
        {
            int max = 0;
            foreach (Resource r in allResources) { Integer v = r.getCurrentValue(field) as Integer; if (v != null && v.intValue() > max) max = v.intValue(); }
            return max + 1;
        }

        /// <summary>Renumbers task IDs in list order, from 0 when the project summary task leads.</summary>
        public void synchronizeTaskIDs()
        {
            int id = allTasks.size() > 0 && Integer.valueOf(0).Equals(((Task)allTasks.get(0)).getID()) ? 0 : 1;
            foreach (Task t in allTasks) t.setID(Integer.valueOf(id++));
        }

        public void synchronizeResourceIDs()
        {
            int id = allResources.size() > 0 && Integer.valueOf(0).Equals(((Resource)allResources.get(0)).getID()) ? 0 : 1;
            foreach (Resource r in allResources) r.setID(Integer.valueOf(id++));
        }

        /// <summary>
        /// Sorts the tasks by ID and rebuilds the outline from the outline levels: a task's parent
        /// is the nearest task above it one level up. Tasks with children become summary tasks.
        /// </summary>
        public void updateStructure()
        {
            List<Task> tasks = new List<object>(allTasks.toArray()).ConvertAll(o => (Task)o);
            tasks.Sort((a, b) => a.CompareTo(b));
            allTasks.clear();
            foreach (Task t in tasks) allTasks.add(t);
            BuildOutline();
        }

        /// <summary>Parents and children from outline levels, in list order (used by the readers too).</summary>
        internal void BuildOutline()
        {
            childTasks.clear();
            foreach (Task t in allTasks) t.Children.clear();
            List<Task> stack = new List<Task>();
            foreach (Task t in allTasks)
            {
                int level = t.getOutlineLevel() == null ? 1 : t.getOutlineLevel().intValue();
                while (stack.Count > 0 && Level(stack[stack.Count - 1]) >= level) stack.RemoveAt(stack.Count - 1);
                // The project summary task (outline level 0) is the parent of the level-1 tasks.
                Task parent = stack.Count > 0 ? stack[stack.Count - 1] : null;
                t.SetParent(parent);
                (parent == null ? childTasks : parent.Children).add(t);
                if (parent != null) parent.setSummary(true);
                stack.Add(t);
            }
        }

        private static int Level(Task t) { return t.getOutlineLevel() == null ? 1 : t.getOutlineLevel().intValue(); }
    }

    /// <summary>A link between two tasks: the owner of the list and the task it points at.</summary>
    public sealed class Relation
    {
        private readonly Task targetTask;
        private readonly RelationType type;
        private readonly Duration lag;

        public Relation(Task sourceTask, Task targetTask, RelationType type, Duration lag)
        {
            this.targetTask = targetTask;
            this.type = type ?? RelationType.FINISH_START;
            this.lag = lag ?? Duration.getInstance(0, TimeUnit.DAYS);
        }

        public Task getTargetTask() { return targetTask; }
        public RelationType getType() { return type; }
        public Duration getLag() { return lag; }
    }

    /// <summary>An inserted project: the plan file a summary task stands for.</summary>
    public sealed class SubProject
    {
        private readonly string fullPath;
        private readonly Integer taskUniqueID, uniqueIDOffset;
        private readonly java.util.ArrayList externalTaskUniqueIDs = new java.util.ArrayList();

        public SubProject(string fullPath, Integer taskUniqueID, Integer uniqueIDOffset)
        {
            this.fullPath = fullPath; this.taskUniqueID = taskUniqueID; this.uniqueIDOffset = uniqueIDOffset;
        }

        public string getFullPath() { return fullPath; }
        public string getFileName() { return fullPath == null ? null : System.IO.Path.GetFileName(fullPath.Replace('\\', '/')); }
        public string getDosFullPath() { return fullPath; }
        public string getDosFileName() { return getFileName(); }
        public Integer getTaskUniqueID() { return taskUniqueID; }
        public Integer getUniqueIDOffset() { return uniqueIDOffset; }
        /// <summary>Unique IDs of the tasks in this file that stand for tasks of the inserted project.</summary>
        public List getAllExternalTaskUniqueIDs() { return externalTaskUniqueIDs; }
    }

    /// <summary>A task or resource table (columns shown); only the binary format holds them.</summary>
    public sealed class Table
    {
        private readonly int id;
        private readonly string name;
        private readonly bool resourceFlag;
        private readonly java.util.ArrayList columns = new java.util.ArrayList();

        public int getID() { return id; }
        public string getName() { return name; }
        public bool getResourceFlag() { return resourceFlag; }
        public List getColumns() { return columns; }
    }

    public sealed class Column
    {
        private readonly FieldType fieldType;
        private readonly string title;
        public FieldType getFieldType() { return fieldType; }
        public string getTitle() { return title; }
    }
}
