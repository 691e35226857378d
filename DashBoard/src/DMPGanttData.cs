/*
 * Holds a project's list of Gantt views, told apart by name, and hands it out to callers. The list
 * is built lazily with a single "User Defined" view. AddDefaultGanttViews then appends whichever
 * of the four built-in views are missing, each with its own list of bar styles built from a
 * ProjectOrganizer set. AddGanttView replaces a view of the same name in place or appends it, and
 * DefaultGanttView picks the first built-in view shown in the menu. Members that read or change
 * the list take ganttViewLock, except AddDefaultGanttViews, the FindMatchingGantt overloads and
 * ToString.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace DashBoard
{
    public class DMPGanttData
    {
        /// <summary>
        /// Backing store for GanttViews. It stays null until the property is first read, and once
        /// created it is only cleared, never set back to null.
        /// </summary>
        private List<DMPGanttView> ganttViews = null;
        private List<DMPGanttView> GanttViews
        {
            get
            {
                // Only the first read seeds the list, so after ClearGanttViews empties it the
                // "User Defined" view is not recreated here.
                if(ganttViews == null)
                {
                    ganttViews = new List<DMPGanttView>();

                    // Create the user defined Gantt view.
                    DMPGanttView defaultView = new DMPGanttView();
                    defaultView.ID = 0;
                    defaultView.Name = "User Defined"; 
                    defaultView.UserDefined = true;
                    defaultView.ShowInMenu = true; // always true for this view
                    ganttViews.Add(defaultView);
                }
                return ganttViews;
            }
        }

        /// <summary>
        /// Ensures the default Gantt Views exist in the list of (saved) Gantt Views. 
        /// </summary>
        /// <param name="DMP"></param>
        public void AddDefaultGanttViews(DataManagerProject DMP)
        {
            // The name lookup goes through GanttViews, which creates the list if needed, so
            // ganttViews is non-null when Add runs below. Each view is added only when no view of
            // that name exists, so calling this again, or after saved views were added, makes no
            // duplicates.
            if (FindMatchingGantt("Gantt Chart")== null)
            {
                // Create the default Gantt view.
                DMPGanttView defaultView = new DMPGanttView();
                defaultView.ID = 0;
                defaultView.Name = "Gantt Chart";
                defaultView.DMP = DMP;
                defaultView.UserDefined = false;
                defaultView.ShowInMenu = true; // always true for this view
                defaultView.DefaultTaskTable = "Entry";
                // Builds a new GanttBarStyleItem from each shared style into a fresh list, rather
                // than storing the shared ProjectOrganizer list in the view.
                List<GanttBarStyleItem> styleList = new List<GanttBarStyleItem>(ProjectOrganizer.DefaultGanttBarStyles.Count) ;
                foreach (GanttBarStyleItem style in ProjectOrganizer.DefaultGanttBarStyles)
                {
                    styleList.Add(new GanttBarStyleItem(style));
                }
                defaultView.BarStyles = styleList;
                // MenuIndex is the position the view is about to take. With only the seeded "User
                // Defined" view present, Gantt Chart gets 1, then Tracking 2, Detail 3 and
                // Leveling 4. A view already found by name is skipped and takes no number.
                defaultView.MenuIndex = ganttViews.Count;
                ganttViews.Add(defaultView);
            }
            if (FindMatchingGantt("Tracking Gantt") == null)
            {
                //-----Tracking Gantt View
                // Create a Gantt view for the tracking task list.
                DMPGanttView trackingView = new DMPGanttView();
                trackingView.ID = 0;
                trackingView.Name = "Tracking Gantt";
                trackingView.DMP = DMP;
                trackingView.UserDefined = false;
                trackingView.ShowInMenu = true;
                trackingView.DefaultTaskTable = "Tracking";
                List<GanttBarStyleItem> styleList = new List<GanttBarStyleItem>(ProjectOrganizer.TrackingGanttBarStyles.Count);
                foreach (GanttBarStyleItem style in ProjectOrganizer.TrackingGanttBarStyles)
                {
                    styleList.Add(new GanttBarStyleItem(style));
                }
                trackingView.BarStyles = styleList;
                trackingView.MenuIndex = ganttViews.Count;
                ganttViews.Add(trackingView);
            }
            if (FindMatchingGantt("Detail Gantt") == null)
            {
                //-----Detail Gantt View
                DMPGanttView detailView = new DMPGanttView();
                detailView.ID = 0;
                detailView.Name = "Detail Gantt";
                detailView.DMP = DMP;
                detailView.UserDefined = false;
                detailView.ShowInMenu = true;
                // Detail and Leveling views both open with the "Delay" task table; they differ in
                // name and bar-style set.
                detailView.DefaultTaskTable = "Delay";
                List<GanttBarStyleItem> styleList = new List<GanttBarStyleItem>(ProjectOrganizer.DetailGanttBarStyles.Count);
                foreach (GanttBarStyleItem style in ProjectOrganizer.DetailGanttBarStyles)
                {
                    styleList.Add(new GanttBarStyleItem(style));
                }
                detailView.BarStyles = styleList;
                detailView.MenuIndex = ganttViews.Count;
                ganttViews.Add(detailView);
            }
            if (FindMatchingGantt("Leveling Gantt") == null)
            {
                //-----Leveling Gantt View
                DMPGanttView levelingView = new DMPGanttView();
                levelingView.ID = 0;
                levelingView.Name = "Leveling Gantt";
                levelingView.DMP = DMP;
                levelingView.UserDefined = false;
                levelingView.ShowInMenu = true;
                levelingView.DefaultTaskTable = "Delay";
                List<GanttBarStyleItem> styleList = new List<GanttBarStyleItem>(ProjectOrganizer.LevelingGanttBarStyles.Count);
                foreach (GanttBarStyleItem style in ProjectOrganizer.LevelingGanttBarStyles)
                {
                    styleList.Add(new GanttBarStyleItem(style));
                }
                levelingView.BarStyles = styleList;
                levelingView.MenuIndex = ganttViews.Count;
                ganttViews.Add(levelingView);
            }
        }

        /// <summary>
        /// Returns the first view that is both shown in the menu and not user-defined. If there is
        /// none, it returns the first view in the list, which is the seeded "User Defined" view
        /// when nothing else was added. It returns null only when the list has been cleared and
        /// left empty.
        /// </summary>
        public DMPGanttView DefaultGanttView
        {
            get
            {
                lock (ganttViewLock)
                {
                    foreach (DMPGanttView gantt in GanttViews)
                    {
                        if (gantt.ShowInMenu && !gantt.UserDefined) return gantt;
                    }
                    if (GanttViews.Count > 0) return GanttViews[0];
                    return null;
                }
            }
        }

        public List<DMPGanttView> GetGanttViews()
        {
            List<DMPGanttView> ret = null;
            lock (ganttViewLock)
            {
                // Hands back a new list, so callers can iterate or change it without holding the
                // lock. The DMPGanttView objects inside are the same ones this class keeps.
                ret = new List<DMPGanttView>(GanttViews.ToArray());
            }

            return ret;
        }

        /// <summary>
        /// Adds the view to the list of saved views.
        /// If a view with matching attributes (specifically name) is already in the list of saved 
        /// views, the view of interest is subsituted for the matched view at the same position.
        /// </summary>
        /// <param name="view"></param>
        public void AddGanttView(DMPGanttView view)
        {
            lock (ganttViewLock)
            {
                DMPGanttView matchingView = FindMatchingGantt(view);
                if (matchingView != null)
                {
                    // Inserting at the matched index keeps the list order. Only the first view
                    // with that name is replaced, and the new view's MenuIndex is left as the
                    // caller set it.
                    int index = GanttViews.IndexOf(matchingView);
                    GanttViews.Remove(matchingView);
                    GanttViews.Insert(index, view);
                }
                else
                {
                    GanttViews.Add(view);
                }
            }
        }

        /// <summary>
        /// Remove all views from the collection.
        /// </summary>
        public void ClearGanttViews()
        {
            lock (ganttViewLock)
            {
                // Also removes the seeded "User Defined" view; see the lazy initializer.
                GanttViews.Clear();
            }
        }

        /// <summary>
        /// Based on the name of the given ganttView, search list for a DMPGanttView with matching 
        /// attributes.
        /// </summary>
        /// <param name="ganttView"></param>
        /// <returns></returns>
        public DMPGanttView FindMatchingGantt(DMPGanttView ganttView)
        {
            if (ganttView != null)
            {
                foreach (DMPGanttView g in GanttViews)
                {
                    // Names are compared with string ==, which is ordinal and case-sensitive, so
                    // "gantt chart" does not match "Gantt Chart". The first match in list order
                    // wins.
                    if (g.Name == ganttView.Name) return g;
                }
            }
            return null;
        }
        /// <summary>
        /// Based on the given name, search list for a DMPGanttView with matching 
        /// name.
        /// </summary>
        /// <param name="ganttView"></param>
        /// <returns></returns>
        public DMPGanttView FindMatchingGantt(string ganttView)
        {
            // A null name returns null without scanning.
            if (ganttView != null)
            {
                foreach (DMPGanttView g in GanttViews)
                {
                    if (g.Name == ganttView) return g;
                }
            }
            return null;
        }

        /// <summary>
        /// Writes one line per view, each ending with a newline including the last. An empty list
        /// gives an empty string.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (DMPGanttView g in GanttViews)
            {
                sb.Append(g.ToString());
                sb.Append(System.Environment.NewLine);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Shared by the locked members above. It is an instance field, so separate DMPGanttData
        /// objects do not block each other.
        /// </summary>
        private object ganttViewLock = new object();
    }
}
