/*
 * Holds one alarm's task highlights and writes them to a flat ArrayList, then reads them back.
 * Store writes each section as a tag followed by its values and ends with ENDLIST. Restore reads
 * tags from the given index until ENDLIST and returns the index just past it, so several records
 * can follow one another in one list. The tags are stored as numbers, so their values cannot
 * change without changing what stored lists mean.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;

namespace DashBoard
{
    /// <summary>
    /// How one task is highlighted by a triggered alarm: the whole row, or only the cells of the
    /// properties that changed.
    /// </summary>
    public class TaskHighlight
    {
        public int TaskUniqueID;
        public bool FullRowHighlight;
        public List<PropertyInfo> Properties = new List<PropertyInfo>();
    }

    /// <summary>
    /// The highlights of one triggered alarm, keyed by task unique ID, in the alarm's colour.
    /// </summary>
    public class TaskHighlightSection
    {
        public string DescriptiveText = string.Empty;
        public Color HighlightColor = Color.Yellow;
        public Dictionary<int, TaskHighlight> TaskHighlights = new Dictionary<int, TaskHighlight>();

        private enum StoreEnumerations
        {
            DESCRIPTIVETEXT,
            HIGHLIGHTCOLOR,
            TASKHIGHLIGHTS,
            /// <summary>
            /// Members are stored by value: inserting a member before an existing one renumbers it
            /// and misreads older lists.
            /// </summary>
            ENDLIST = 1000
        }

        /// <summary>
        /// Properties are written by name with their declaring type, as PropertyInfo is not kept.
        /// </summary>
        public void Store(ArrayList AL)
        {
            AL.Add(StoreEnumerations.DESCRIPTIVETEXT);
            AL.Add(DescriptiveText);
            AL.Add(StoreEnumerations.HIGHLIGHTCOLOR);
            // Stored as an ARGB int, so FromArgb in Restore brings back alpha as well.
            AL.Add(HighlightColor.ToArgb());
            AL.Add(StoreEnumerations.TASKHIGHLIGHTS);
            AL.Add(TaskHighlights.Count);
            foreach (TaskHighlight highlight in TaskHighlights.Values)
            {
                AL.Add(highlight.TaskUniqueID);
                AL.Add(highlight.FullRowHighlight);
                // A null list is written as zero properties, so Restore still finds the count it
                // expects.
                List<PropertyInfo> properties = highlight.Properties ?? new List<PropertyInfo>();
                AL.Add(properties.Count);
                foreach (PropertyInfo property in properties)
                {
                    // Written as the declaring type's full name followed by the property name, two
                    // entries per property.
                    AL.Add(property.DeclaringType.FullName);
                    AL.Add(property.Name);
                }
            }
            AL.Add(StoreEnumerations.ENDLIST);
        }

        public int Restore(ArrayList AL, int index)
        {
            while (true)
            {
                // The tag was added as a boxed enum; unboxing it to int works because int is the
                // enum's underlying type.
                switch ((int)AL[index++])
                {
                    case (int)StoreEnumerations.DESCRIPTIVETEXT:
                        DescriptiveText = (string)AL[index++];
                        break;
                    case (int)StoreEnumerations.HIGHLIGHTCOLOR:
                        HighlightColor = Color.FromArgb((int)AL[index++]);
                        break;
                    case (int)StoreEnumerations.TASKHIGHLIGHTS:
                        int count = (int)AL[index++];
                        // Clears first, so a restore replaces the highlights rather than adding to
                        // them.
                        TaskHighlights.Clear();
                        for (int i = 0; i < count; i++)
                        {
                            TaskHighlight highlight = new TaskHighlight();
                            highlight.TaskUniqueID = (int)AL[index++];
                            highlight.FullRowHighlight = (bool)AL[index++];
                            int properties = (int)AL[index++];
                            for (int p = 0; p < properties; p++)
                            {
                                // Looked up only in this assembly. A type or property that is no
                                // longer found is dropped, but its two entries are still read, so
                                // later items keep their positions.
                                Type type = typeof(TaskHighlight).Assembly.GetType((string)AL[index++]);
                                string name = (string)AL[index++];
                                PropertyInfo property = type != null ? type.GetProperty(name) : null;
                                if (property != null)
                                    highlight.Properties.Add(property);
                            }
                            // A task ID that appears twice keeps only the last highlight read.
                            TaskHighlights[highlight.TaskUniqueID] = highlight;
                        }
                        break;
                    case (int)StoreEnumerations.ENDLIST:
                        // Points past ENDLIST, where the caller's next item starts.
                        return index;
                }
            }
        }
    }
}
