/*
 * Holds the shared state and logic for dashboard items that receive server change suggestions,
 * compare their values against a baseline and report the differences. Incoming server transaction
 * details are grouped per property into ChangeListDescriptor entries in the changes list. The
 * user's selections on those entries are then turned back into accepted or rejected transaction
 * details by the FinalizeChanges family. Separately, TakeSnapshot stores a cloned baseline, which
 * PropertyChanged and the PropertyChangeDescriptor methods compare against through reflection.
 * Derived classes supply identity, XML encoding and mail-template values by overriding the virtual
 * members.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using System.Windows.Forms;
using e = DashBoard.net.liveprojectserver;
using DashBoard.net.liveprojectserver;
using MelnoTia.LiveProject.Localization;
using System.Drawing;
using System.Globalization;

namespace DashBoard
{
    /// <summary>
    /// Derived item types reuse the reflection-based property access here, so property names passed
    /// around as strings must match public property names of the concrete type.
    /// </summary>
    public class DMBase : IMailTemplateObject
    {
        /// <summary>
        /// Grouping fields: a header item carries the shared GroupValue and the items collected
        /// under it in GroupedItems.
        /// </summary>
        public bool IsGroupHeader = false;
        public object GroupValue = null;
        public List<DMBase> GroupedItems = new List<DMBase>();
        public GroupItem GroupItem = null;
        /// <summary>
        /// Baseline copy made by TakeSnapshot; stays null until then, and the change-comparison
        /// methods read their "before" values from it.
        /// </summary>
        protected DMBase snapshot;
        /// <summary>
        /// Text returned as-is by ChangeDescriptor; empty unless a derived class assigns it.
        /// </summary>
        protected string descriptor = String.Empty;
        protected BindingFlags bindingFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        /// <summary>
        /// A change counts as rejected when the user actively made a selection but left its value
        /// null, which is the state RejectAllChanges produces.
        /// </summary>
        internal bool hasRejectedChanges()
        {
            if (HasChanges)
                foreach (ChangeListDescriptor CLD in changes)
                    if (CLD.UserMadeSelection && CLD.SelectedValue == null)
                        return true;

            return false;
        }
        /// <summary>
        /// True as soon as any single change entry reports pending details; returns false with no
        /// changes at all.
        /// </summary>
        internal bool HasPendingChanges(bool byCurrentUserOnly)
        {
            if (HasChanges)
                foreach (ChangeListDescriptor CLD in changes)
                    if (CLD.HasPendingChanges(byCurrentUserOnly))
                        return true;

            return false;
        }
        /// <summary>
        /// Reuses the list-building overload and only checks whether any pending detail matches the
        /// property name.
        /// </summary>
        internal bool HasPendingChanges(bool byCurrentUserOnly, string propertyName)
        {
            return GetPendingChanges(byCurrentUserOnly, propertyName).Count > 0;
        }
        /// <summary>
        /// Concatenates the pending details of every change entry in list order; returns an empty
        /// list, never null, when there are no changes.
        /// </summary>
        internal List<ServerTransactionDetail> GetPendingChanges(bool byCurrentUserOnly)
        {
            List<ServerTransactionDetail> details = new List<ServerTransactionDetail>();
            if (HasChanges)
                foreach (ChangeListDescriptor CLD in changes)
                    details.AddRange(CLD.GetPendingChanges(byCurrentUserOnly));
            return details;
        }
        /// <summary>
        /// Filters by exact, case-sensitive comparison of each detail's property name.
        /// </summary>
        internal List<ServerTransactionDetail> GetPendingChanges(bool byCurrentUserOnly, string propertyName)
        {
            List<ServerTransactionDetail> details = GetPendingChanges(byCurrentUserOnly);
            details = details.FindAll(delegate(ServerTransactionDetail detail) { return detail.property.Equals(propertyName); });
            return details;
        }
        /// <summary>
        /// Makes every entry show its suggestion and preselects the suggested value; allowRejected
        /// is passed on unchanged to GetSuggestedValue.
        /// </summary>
        internal void SelectChanges(bool allowRejected)
        {
            foreach (ChangeListDescriptor CLD in changes)
            {
                CLD.ShowSuggestion = true;
                CLD.SelectedValue = CLD.GetSuggestedValue(allowRejected);
            }
        }
        /// <summary>
        /// Every transaction and detail that created a new change entry is appended here; both
        /// lists are reset only by ClearTransactions.
        /// </summary>
        private System.Collections.Generic.List<LPSTransaction> Transactions = new List<LPSTransaction>();
        private System.Collections.Generic.List<e.ServerTransactionDetail> Details = new List<ServerTransactionDetail>();
        /// <summary>
        /// Holds one descriptor per property name, because SetTransactionDetail merges further
        /// details for a known property into the existing entry.
        /// </summary>
        public System.Collections.Generic.List<ChangeListDescriptor> changes = new List<ChangeListDescriptor>();
        public System.Collections.Generic.List<LPSTransactionNote> Comments = new List<LPSTransactionNote>();
        private bool newTask = false;
        /// <summary>
        /// Derived classes may override; SenderId, TransactionID, TransactionModified and
        /// isSentByCurrentUser only read transaction data when this is true.
        /// </summary>
        public virtual bool isNew { get { return newTask; } set { newTask = value; } }
        private DataManagerProject dmp = null;
        public virtual int GetResourceID() { return 0; }
        public virtual int GetOriginalUniqueID() { return 0; }
        public virtual string GetName() { return String.Empty; }

        public virtual DataManagerProject DMP { get { return dmp; } set { dmp = value; } }
        /// <summary>
        /// Delegates to the project's formatting when a project is attached; otherwise prefixes the
        /// culture's currency symbol to the "F" fixed-point text, which uses the culture's default
        /// number of decimals.
        /// </summary>
        public string GetCostString(double value)
        {
            if (DMP != null) return DMP.GetCostString(value);
            else return NumberFormatInfo.CurrentInfo.CurrencySymbol + value.ToString("F");
        }
        /// <summary>
        /// For a double on a property whose name contains "Percent", e.g. 42.7, the "0" format
        /// rounds to "43" and appends "%"; a double on a name containing "Cost" goes to
        /// GetCostString instead, and any other value uses ToString plus the unit, e.g. int 50
        /// becomes "50%".
        /// </summary>
        public string GetDisplayString(System.Reflection.PropertyInfo propertyInfo, object value)
        {
            string unit = String.Empty;
            if (propertyInfo != null)
            {
                if (propertyInfo.Name.Contains("Percent")) unit = "%";
                if (value is double)
                {
                    if (propertyInfo.Name.Contains("Cost")) return GetCostString((double)value);
                    else return String.Format("{0}{1}", ((double)value).ToString("0"), unit);
                }
            }
            // Reached for non-double values or a null propertyInfo; value must not be null here.
            return String.Format("{0}{1}", value.ToString(), unit);
        }
        /// <summary>
        /// Resolves the resource from the user-account cache only when a cache exists and the item
        /// reports a non-zero resource ID; otherwise null.
        /// </summary>
        public LPSResource ServerResource
        {
            get
            {
                if ((UserAccountServer.Cache != null) && (GetResourceID() != 0))
                    return UserAccountServer.Cache.GetResource((uint)GetResourceID());
                else
                    return null;
            }
        }

        /// <summary>
        /// For new items the sender comes from the first transaction of the first change entry; all
        /// other cases yield 0.
        /// </summary>
        public UInt32 SenderId
        {
            get
            {
                if (isNew && changes.Count > 0 && changes[0].Transactions.Count > 0)
                    return changes[0].Transactions[0].transaction_data.sender_id;
                else
                    return 0;
            }
        }

        private UInt32 transactionID = 0;
        /// <summary>
        /// New items with change data report the first transaction's ID and ignore the stored
        /// field; otherwise the value last set is returned.
        /// </summary>
        public UInt32 TransactionID
        {
            get
            {
                if (isNew && changes.Count > 0 && changes[0].Transactions.Count > 0)
                    return changes[0].Transactions[0].transaction_data.transaction_id;
                return transactionID;
            }
            set { transactionID = value; }
        }


        /// <summary>
        /// Falls back to the default DateTime value when the item is not new or has no transaction
        /// data.
        /// </summary>
        public DateTime TransactionModified
        {
            get
            {
                if (isNew && changes.Count > 0 && changes[0].Transactions.Count > 0)
                    return changes[0].Transactions[0].transaction_data.modified;
                return new DateTime();
            }

        }


        /// <summary>
        /// Only new items can be attributed to a sender, so existing items always report false
        /// here, as does a missing current user.
        /// </summary>
        public bool isSentByCurrentUser
        {
            get
            {
                if (isNew)
                {
                    if (UserAccountServer.CurrentUser == null)
                        return false;
                    else
                        return UserAccountServer.CurrentUser.user_data.user_id == SenderId;
                }
                return false;
            }
        }

        /// <summary>
        /// Plain storage exposed through NewSuggestedID; nothing in this class reads it.
        /// </summary>
        private int SuggestedID = 0;
        public int NewSuggestedID
        {
            get { return SuggestedID; }
            set { SuggestedID = value; }
        }

        private int subprojectUniqueIDOffset = 0;
        /// <summary>
        /// Marked as neither a project nor a transfer field, so GetPropertyChangeDescriptors never
        /// reports it.
        /// </summary>
        [ProjectField(false, false)]
        public int SubprojectUniqueIDOffset
        {
            get { return subprojectUniqueIDOffset; }
            set { subprojectUniqueIDOffset = value; }
        }
        /// <summary>
        /// Applies only when the first change entry creates a task or a resource; the item is
        /// rejected when every one of its change entries is rejected, and any other kind of change
        /// yields false.
        /// </summary>
        internal bool IsRejected
        {
            get
            {
                if (HasChanges)
                {
                    if (changes[0].IsNewTask || changes[0].IsNewResource)
                    {
                        foreach (ChangeListDescriptor chl in changes)
                        {
                            if (!chl.IsRejected) return false;
                        }
                        return true;
                    }
                }

                return false;
            }
        }
        /// <summary>
        /// Checks every change entry for detail errors, regardless of selection or completion.
        /// </summary>
        public bool HasErrorInChanges()
        {
            foreach (ChangeListDescriptor cld in changes)
            {
                if (cld.hasDetailErrors)
                    return true;
            }
            return false;

        }
        /// <summary>
        /// True if the user picked a concrete (non-null) value on any entry; a null selection
        /// counts as a rejection, not as a change.
        /// </summary>
        internal bool isChangedByUser()
        {
            if (HasChanges)
            {
                foreach (ChangeListDescriptor CLL in changes)
                    if (CLL.UserMadeSelection && CLL.SelectedValue != null)
                        return true;
            }
            return false;
        }

        /// <summary>
        /// Like isChangedByUser, but only counts accepted selections on delete-task or
        /// delete-resource entries.
        /// </summary>
        internal bool isDeletedByUser()
        {
            if (HasChanges)
            {
                foreach (ChangeListDescriptor CLL in changes)
                    if (CLL.UserMadeSelection && CLL.SelectedValue != null)
                    {
                        if (CLL.IsDeleteTask || CLL.IsDeleteResource)
                            return true;
                    }
            }
            return false;
        }

        /// <summary>
        /// Ignores user selections: it looks for any non-rejected delete entry whose first
        /// suggestion (index 0) was sent by the current user; byCurrentUser is not consulted.
        /// </summary>
        internal bool isDeleteSuggested(bool byCurrentUser)
        {
            if (HasChanges)
            {
                foreach (ChangeListDescriptor CLL in changes)
                    if (!CLL.IsRejected)
                    {
                        if (CLL.IsDeleteTask || CLL.IsDeleteResource)
                        {
                            if (CLL.IsSentByCurrentUser(0))
                                return true;
                        }
                    }
            }
            return false;

        }

        /// <summary>
        /// Replaces the three lists with new empty ones instead of clearing them, so lists handed
        /// out earlier, such as the one returned by GetChangesInOrder, keep their old contents;
        /// Comments is left untouched.
        /// </summary>
        public virtual void ClearTransactions()
        {
            Transactions = new List<LPSTransaction>();
            Details = new List<ServerTransactionDetail>();
            changes = new List<ChangeListDescriptor>();
        }

        /// <summary>
        /// Wraps the raw server note so it can be listed alongside the item's other comments.
        /// </summary>
        public void SetTransactionNote(ServerTransactionNote note)
        {
            LPSTransactionNote LPSnote = new LPSTransactionNote();
            LPSnote.transaction_note_data = note;
            Comments.Add(LPSnote);
        }

        /// <summary>
        /// Merges one server detail into the per-property change entry. The first detail for a
        /// property creates the entry and records the transaction and detail, while later details
        /// for the same property are added to that entry and return early without being recorded
        /// again.
        /// </summary>
        public void SetTransactionDetail(DataManagerProject DMP, LPSTransaction trans, ServerTransactionDetail detail, bool showSuggestedValue)
        {
            ChangeListDescriptor CLD = null;
            CLD = ChangeListDescriptor.GetChange(changes, detail.property);
            try
            {
                // Delete transactions have no meaningful current value, so the entry is built with
                // a null original value.
                if (trans.IsDeleteTask || trans.IsDeleteResource)
                {
                    if (CLD == null)
                        CLD = new ChangeListDescriptor(DMP, trans, detail, null);
                    else
                    {
                        CLD.AddChange(DMP, trans, detail, null); // should never happen as there cannot be two properties of delete!
                        return;
                    }
                }
                else
                {
                    // The current value via reflection becomes the original the suggestion is
                    // compared against; an unknown property name yields null.
                    object originalValue = GetPropertyValue(detail.property);
                    if (CLD == null)
                        CLD = new ChangeListDescriptor(DMP, trans, detail, originalValue);
                    else
                    {
                        CLD.AddChange(DMP, trans, detail, originalValue);
                        return;
                    }
                }
            }
            catch { return; /* field might differ, if a transaction gets delted and the formats have changed (type of field is different)*/}
            // ShowSuggestion is only set for newly created entries; merged details keep the
            // existing entry's setting.
            CLD.ShowSuggestion = showSuggestedValue;
            Transactions.Add(trans);
            Details.Add(detail);
            changes.Add(CLD);
        }

        /// <summary>
        /// Looks up a public property of the runtime type by name and returns null when no such
        /// property exists.
        /// </summary>
        public virtual object GetPropertyValue(string propertyName)
        {
            PropertyInfo property = this.GetType().GetProperty(propertyName);
            if (property == null) return null;
            return property.GetValue(this, null);
        }
        /// <summary>
        /// When asked for suggestions and changes exist, a non-null suggested value wins over the
        /// current property value; otherwise falls back to the plain lookup.
        /// </summary>
        public virtual object GetPropertyValue(string propertyName, bool showSuggested)
        {
            if (showSuggested && HasChanges)
            {
                object o = ChangeListDescriptor.GetSuggested(changes, propertyName, isNew, LastProjectUpdate);
                if (o != null) return o;
            }
            return GetPropertyValue(propertyName);
        }
        /// <summary>
        /// Reference date for suggestion evaluation: the project's current date when a project is
        /// available, otherwise today.
        /// </summary>
        public DateTime LastProjectUpdate
        {
            get
            {
                if (DMP != null)
                {
                    DMPProject prj = DMP.GetProject();
                    if (prj != null)
                        return prj.ProjectCurrentDate;
                }
                return DateTime.Today;
            }
        }

        /// <summary>
        /// Shorthand that accepts selected suggestions with no error text.
        /// </summary>
        internal List<LPSTransaction> FinalizeChanges()
        {
            return FinalizeChanges(TD_STATUS.ACCEPTED, null);
        }
        /// <summary>
        /// Finalizes each change entry in list order and concatenates the touched transactions; a
        /// transaction shared by several entries can appear more than once in the result.
        /// </summary>
        internal List<LPSTransaction> FinalizeChanges(TD_STATUS SuccessfullResult, string ErrorText)
        {
            List<LPSTransaction> transactions = new List<LPSTransaction>();
            if (HasChanges)
                for (int i = 0; i < changes.Count; i++)
                {
                    ChangeListDescriptor CLD = changes[i];
                    transactions.AddRange(FinalizeChanges(ref CLD, SuccessfullResult, ErrorText));
                }
            return transactions;
        }
        /// <summary>
        /// Processes every open detail of the entry, without the user or manager filter and without
        /// collecting details.
        /// </summary>
        internal List<LPSTransaction> FinalizeChanges(ref ChangeListDescriptor CLDin, TD_STATUS SuccessFullResult, string ErrorText)
        {
            return FinalizeChanges(ref CLDin, SuccessFullResult, ErrorText, false, null);
        }
        /// <summary>
        /// SuggestedList and AllDetails are read with the same index, so entry i of one must
        /// describe entry i of the other. Only entries where the user made a selection are
        /// processed; otherwise an empty list is returned. Example: suggestions [5, 7] with 7
        /// selected set detail 0 to REJECTED and detail 1 to SuccessFullResult.
        /// </summary>
        internal List<LPSTransaction> FinalizeChanges(ref ChangeListDescriptor CLDin, TD_STATUS SuccessFullResult, string ErrorText, bool byCurrentUserOrManagerOnly, List<ServerTransactionDetail> details)
        {
            List<LPSTransaction> transactions = new List<LPSTransaction>();
            ChangeListDescriptor CLD = CLDin;
            if (CLD.UserMadeSelection)
            {
                object selected = CLD.SelectedValue;
                for (int i = 0; i < CLD.SuggestedList.Count; i++)
                {
                    // Details that are already completed keep their status and are not reported
                    // again.
                    if (!CLD.IsDetailCompleted(i))
                    {
                        // With the filter on, only details sent by the current user or marked as
                        // manager-sent are decided; others stay open.
                        if ((!byCurrentUserOrManagerOnly) || CLD.IsSentByCurrentUser(i) || CLD.IsManager(i))
                        {
                            // A null selection never matches, so rejecting an entry marks all its
                            // open details REJECTED.
                            if (selected != null && selected.Equals(CLD.SuggestedList[i]))
                            {
                                CLD.AllDetails[i].status = SuccessFullResult;
                                if (ErrorText != null)
                                    CLD.AllDetails[i].error_text = ErrorText;
                            }
                            else
                                CLD.AllDetails[i].status = TD_STATUS.REJECTED;

                            // Optional out-collection: callers that pass a list receive every
                            // detail whose status was set.
                            if (details != null)
                                details.Add(CLD.AllDetails[i]);

                            // Locates the transaction owning this detail by transaction ID and
                            // stamps it with the item's original unique ID before returning it.
                            LPSTransaction T = CLD.Transactions.Find(delegate(LPSTransaction tr) { return tr.transaction_data.transaction_id == CLD.AllDetails[i].transaction_id; });
                            if (T != null)
                                T.TaskUniqueId = (UInt32)GetOriginalUniqueID();
                            // Each transaction is returned once even when several of its details
                            // belong to this entry.
                            if (T != null && !transactions.Contains(T))
                                transactions.Add(T);
                        }
                    }
                }
            }
            return transactions;
        }

        /// <summary>
        /// Shorthand that accepts the selected suggestion for one property with no error text.
        /// </summary>
        internal List<LPSTransaction> FinalizeThisProperty(string Property)
        {
            return FinalizeThisProperty(Property, TD_STATUS.ACCEPTED, null);
        }
        /// <summary>
        /// Finalizes only the first entry whose PropertyName equals Property and returns its
        /// transactions; returns an empty list if no entry matches.
        /// </summary>
        internal List<LPSTransaction> FinalizeThisProperty(string Property, TD_STATUS SuccessfullResult, string ErrorText)
        {
            if (HasChanges)
                for (int i = 0; i < changes.Count; i++)
                    if (Property.Equals(changes[i].PropertyName))
                    {
                        ChangeListDescriptor CLD = changes[i];
                        return FinalizeChanges(ref CLD, SuccessfullResult, ErrorText);
                    }
            return new List<LPSTransaction>();
        }
        /// <summary>
        /// Resets every entry to "not chosen by the user"; a new DMPTask also gets its first
        /// suggestion preselected so it still has a value until the save finalizes it.
        /// </summary>
        internal void ClearAllSelections()
        {
            foreach (ChangeListDescriptor CLD in changes)
            {
                if (this is DMPTask && ((DMPTask)this).isNew)
                    CLD.SelectedValue = CLD.SuggestedList[0]; //select suggested value as standard for new value, is finalized during save!
                CLD.UserMadeSelection = false;
            }
        }

        /// <summary>
        /// Rejection is encoded as a null selection marked as user-made; with
        /// OnlyCurrentlyUnselected, entries the user already decided are kept.
        /// </summary>
        internal void RejectAllChanges(bool OnlyCurrentlyUnselected)
        {
            foreach (ChangeListDescriptor CLD in changes)
            {
                if (!OnlyCurrentlyUnselected || !CLD.UserMadeSelection)
                {
                    CLD.SelectedValue = null;
                    CLD.UserMadeSelection = true;
                }
            }
        }

        /// <summary>
        /// Auto-accepts the first suggestion of every conflict-free entry (subject to
        /// OnlyCurrentlyUnselected) and leaves conflicting ones for the user. The return value
        /// counts conflicting entries that were still unselected on entry, e.g. three entries with
        /// one unselected conflict return 1.
        /// </summary>
        internal int SelectNoConflict(bool OnlyCurrentlyUnselected)
        {
            int conflicts = 0;
            foreach (ChangeListDescriptor CLD in changes)
            {
                if (CLD.hasConflicts && CLD.UserMadeSelection == false)
                    conflicts++;
                if (!OnlyCurrentlyUnselected || !CLD.UserMadeSelection)
                {
                    if (!CLD.hasConflicts)
                    {
                        // Entries with no suggestions keep their current selection but are still
                        // marked as user-made.
                        if (CLD.SuggestedList.Count > 0)
                            CLD.SelectedValue = CLD.SuggestedList[0];
                        CLD.UserMadeSelection = true;
                    }
                }
            }
            return conflicts;
        }
        /// <summary>
        /// Groups the actual-work and completion properties so the sorter can place them together.
        /// </summary>
        private bool IsActualWorkProperty(string propertyName)
        {
            return (propertyName == "TaskActualWork" || propertyName == "TaskActualDuration" || propertyName == "TaskPercentComplete" || propertyName == "TaskPercentWorkComplete" || propertyName == "TaskPhysicalPercentWorkComplete");
        }
        /// <summary>
        /// Sorts the changes field in place and returns that same list, so the new order persists
        /// for all later index-based loops. Order: open entries before completed ones, with
        /// accepted before rejected among completed; non-timephased before timephased; then
        /// TaskName, TaskResourceAssignments, TaskDuration, TaskWork and the actual-work group; the
        /// rest by sent time.
        /// </summary>
        public List<ChangeListDescriptor> GetChangesInOrder()
        {
            changes.Sort(delegate(ChangeListDescriptor CLD1, ChangeListDescriptor CLD2)
            {
                // Identical entries must compare equal for List.Sort to behave consistently.
                if (CLD1 == CLD2) return 0;

                // 1st completed changes go to end of the list
                if (CLD1.IsCompleted)
                {
                    // Completed pairs that differ in accepted/rejected are settled here; other
                    // completed pairs fall through to the property-based rules below.
                    if (!CLD2.IsCompleted) return 1;
                    else if (CLD1.IsAccepted && CLD2.IsRejected) return -1;
                    else if (CLD1.IsRejected && CLD2.IsAccepted) return 1;
                }
                else if (CLD2.IsCompleted) return -1;

                // 2nd timephased assignment sorted by their properties, completed always first
                if (DMPAssignment.IsTimephasedAssignmentProperty(CLD1.PropertyName) && DMPAssignment.IsTimephasedAssignmentProperty(CLD2.PropertyName))
                {
                    // Timephased property names carry their own date range; both ranges are parsed
                    // from the names and the entries are ordered by start date.
                    DateTime localFrom1 = DateTime.MinValue;
                    DateTime remoteFrom2 = DateTime.MinValue;
                    DateTime localTo1 = DateTime.MinValue;
                    DateTime remoteTo2 = DateTime.MinValue;
                    DMPAssignment.ParseTimephasedProperty(CLD1.PropertyName, ref localFrom1, ref localTo1);
                    DMPAssignment.ParseTimephasedProperty(CLD2.PropertyName, ref remoteFrom2, ref remoteTo2);
                    int res = localFrom1.CompareTo(remoteFrom2);
                    // On equal start dates the returns place the planned entry ahead of the
                    // completed one.
                    if (res == 0)
                    {
                        if (CLD1.PropertyName.StartsWith("AssignmentTimephasedCompleted") && CLD2.PropertyName.StartsWith("AssignmentTimephasedPlanned"))
                            return 1; //  completed properties always first
                        else if (CLD1.PropertyName.StartsWith("AssignmentTimephasedPlanned") && CLD2.PropertyName.StartsWith("AssignmentTimephasedCompleted"))
                            return -1; // completed properties always first
                    }
                    return res;
                }
                else // 3rd tp assignments go always last
                    if (DMPAssignment.IsTimephasedAssignmentProperty(CLD1.PropertyName) && !DMPAssignment.IsTimephasedAssignmentProperty(CLD2.PropertyName)) return 1;
                    else if (DMPAssignment.IsTimephasedAssignmentProperty(CLD2.PropertyName)) return -1;

                // 4th all individual properties
                if (CLD1.PropertyName == "TaskName") { if (CLD2.PropertyName != "TaskName") return -1; }
                else if (CLD2.PropertyName == "TaskName") return 1;

                // Each fixed-priority block returns as soon as exactly one side matches; if both
                // match, the comparison falls through to the next rule.
                if (CLD1.PropertyName == "TaskResourceAssignments") { if (CLD2.PropertyName != "TaskResourceAssignments") return -1; }
                else if (CLD2.PropertyName == "TaskResourceAssignments") return 1;

                if (CLD1.PropertyName == "TaskDuration") { if (CLD2.PropertyName != "TaskDuration") return -1; }
                else if (CLD2.PropertyName == "TaskDuration") return 1;

                if (CLD1.PropertyName == "TaskWork") { if (CLD2.PropertyName != "TaskWork") return -1; }
                else if (CLD2.PropertyName == "TaskWork") return 1;

                // Any two actual-work properties tie at this step and are then ordered by sent
                // time.
                if (IsActualWorkProperty(CLD1.PropertyName))
                {
                    if (!IsActualWorkProperty(CLD2.PropertyName))
                        return -1;
                }
                else if (IsActualWorkProperty(CLD2.PropertyName)) return 1;

                //5th remaining properties sort by time sent
                return CLD1.GetSentTime().CompareTo(CLD2.GetSentTime());
            });
            return changes;
        }

        /// <summary>
        /// Latest sent time across all entries; DateTime.MinValue when there are no changes.
        /// </summary>
        public DateTime GetLatestSuggestionSentTime()
        {
            DateTime last = DateTime.MinValue;
            foreach (ChangeListDescriptor CLD in changes)
            {
                DateTime current = CLD.GetLatestSentTime();
                if (current > last)
                    last = current;
            }
            return last;
        }
        private bool showSelectedValue = true;
        public bool ShowSelectedValues
        {
            get { return showSelectedValue; }
            set { showSelectedValue = value; }
        }

        private bool showSuggestedValue = false;
        public bool ShowSuggestedValues
        {
            get { return showSuggestedValue; }
            set { showSuggestedValue = value; }
        }

        /// <summary>
        /// Nearly every change query and finalizer above checks this first, so an empty changes
        /// list makes them return empty or false results.
        /// </summary>
        public bool HasChanges
        {
            get { return (!(changes.Count == 0)); }
        }

        public bool HasComments
        {
            get { return (!(Comments.Count == 0)); }
        }
        #region PropertyChange / Snapshot
        /// <summary>
        /// Before/After hold text forms of a property's snapshot and current value, as produced by
        /// the descriptor methods below.
        /// </summary>
        public struct PropertyChangeDescriptor
        {
            public Int32 UniqueTaskID;
            public string Property;
            public string Before;
            public string After;
            /// <summary>
            /// UniqueTaskID is ignored here, so a descriptor with only an ID set still counts as
            /// empty.
            /// </summary>
            public bool IsEmpty
            {
                get
                {
                    return String.IsNullOrEmpty(Property) && String.IsNullOrEmpty(Before) && String.IsNullOrEmpty(After);
                }
            }
        }
        /// <summary>
        /// Only properties with a ProjectField attribute are considered, and a property is reported
        /// only when it is a transfer field and PropertyChanged reports it as changed or cancelled.
        /// Without a snapshot PropertyChanged is false, so the result is empty. The local list
        /// shadows the changes field.
        /// </summary>
        public virtual List<PropertyChangeDescriptor> GetPropertyChangeDescriptors(bool IncludeNonProjectProperties, bool checkChanges, bool checkCancelled)
        {
            bool isProjectProperty = false;
            bool isTransferProperty = false;
            List<PropertyChangeDescriptor> changes = new List<PropertyChangeDescriptor>();
            PropertyInfo[] properties = this.GetType().GetProperties();

            foreach (PropertyInfo property in properties)
            {
                isProjectProperty = false;
                isTransferProperty = false;
                object[] attributes = property.GetCustomAttributes(typeof(ProjectFieldAttribute), true);
                if (attributes != null && attributes.Length > 0)
                {
                    isProjectProperty = ((ProjectFieldAttribute)attributes[0]).IsProjectField;
                    isTransferProperty = ((ProjectFieldAttribute)attributes[0]).IsTransferField;
                    // With IncludeNonProjectProperties, a non-project field qualifies when it is
                    // marked as a transfer field.
                    if (!isProjectProperty)
                        if (IncludeNonProjectProperties)
                            isProjectProperty = ((ProjectFieldAttribute)attributes[0]).IsTransferField;
                }
                if (isProjectProperty)
                {
                    if (isTransferProperty && PropertyChanged(property.Name, checkChanges, checkCancelled))
                    {
                        PropertyChangeDescriptor pcd = new PropertyChangeDescriptor();
                        pcd.Property = property.Name;
                        // Types implementing IServerPackUnpack are stored in their packed server
                        // form; all others use ToString.
                        if (property.PropertyType.GetInterface("IServerPackUnpack") != null)
                        {
                            pcd.Before = ((IServerPackUnpack)property.GetValue(snapshot, null)).PackString();
                            pcd.After = ((IServerPackUnpack)property.GetValue(this, null)).PackString();
                        }
                        else
                        {
                            pcd.Before = property.GetValue(snapshot, null).ToString();
                            pcd.After = property.GetValue(this, null).ToString();
                        }
                        changes.Add(pcd);
                    }
                }
            }
            return changes;
        }
        /// <summary>
        /// Unlike GetPropertyChangeDescriptors this does no change check; TakeSnapshot must have
        /// been called, and the name must match a public property.
        /// </summary>
        public virtual PropertyChangeDescriptor GetPropertyChangeDescriptor(string property)
        {
            return GetPropertyChangeDescriptor(this.GetType().GetProperty(property));
        }
        public virtual PropertyChangeDescriptor GetPropertyChangeDescriptor(PropertyInfo property)
        {
            PropertyChangeDescriptor pcd = new PropertyChangeDescriptor();
            pcd.Property = property.Name;
            if (property.PropertyType.GetInterface("IServerPackUnpack") != null)
            {
                pcd.Before = ((IServerPackUnpack)property.GetValue(snapshot, null)).PackString();
                pcd.After = ((IServerPackUnpack)property.GetValue(this, null)).PackString();
            }
            else
            {
                pcd.Before = property.GetValue(snapshot, null).ToString();
                pcd.After = property.GetValue(this, null).ToString();
            }
            return pcd;
        }

        /// <summary>
        /// The clone made here includes a copy of any previous snapshot, so successive snapshots
        /// nest.
        /// </summary>
        public virtual void TakeSnapshot()
        {
            snapshot = Clone();
        }

        public virtual DMBase GetSnapshot()
        {
            return snapshot;
        }
        /// <summary>
        /// MemberwiseClone copies fields shallowly; only the snapshot and the change entries are
        /// copied deeply, while Comments, GroupedItems and the private transaction lists stay
        /// shared with the original.
        /// </summary>
        public virtual DMBase Clone()
        {
            DMBase clone = (DMBase)MemberwiseClone();
            if (snapshot != null)
                clone.snapshot = snapshot.Clone();
            clone.changes = new List<ChangeListDescriptor>(changes.Count);
            foreach (ChangeListDescriptor CLD in changes)
                clone.changes.Add(CLD.Clone());
            return clone;
        }

        /// <summary>
        /// The base class has no XML format; every derived type that is serialized must override
        /// both methods.
        /// </summary>
        public virtual XmlElement EncodeXML()
        {
            throw new ApplicationException("This method must be overridden."); //in derived classes
        }

        public virtual bool DecodeXML(XmlElement elem)
        {
            throw new ApplicationException("This method must be overridden."); //in derived classes
        }

        public string ChangeDescriptor()
        {
            return descriptor;
        }
        /// <summary>
        /// Returns false for an unknown property name instead of throwing.
        /// </summary>
        public virtual bool SetProperty(string propertyName, object value)
        {
            PropertyInfo propertyInfo = this.GetType().GetProperty(propertyName);
            if (propertyInfo == null) return false;
            return SetProperty(propertyInfo, value);
        }
        /// <summary>
        /// A null string becomes String.Empty. A value of another type goes through the target
        /// type's TypeConverter when it can convert from the source type, e.g. string "3" into an
        /// int property. Any failure, including a rejected conversion or setter exception, returns
        /// false.
        /// </summary>
        public virtual bool SetProperty(PropertyInfo propertyInfo, object value)
        {
            try
            {
                if (propertyInfo.PropertyType == typeof(string) && value == null)
                    value = String.Empty;
                if (value != null && value.GetType() != propertyInfo.PropertyType)
                {
                    System.ComponentModel.TypeConverter converter = System.ComponentModel.TypeDescriptor.GetConverter(propertyInfo.PropertyType);
                    if (converter != null && converter.CanConvertFrom(value.GetType()))
                    {
                        propertyInfo.SetValue(this, converter.ConvertFrom(value), null);
                        return true;
                    }
                }
                propertyInfo.SetValue(this, value, null);
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }

        /// <summary>
        /// Each supported type has its own notion of empty, such as a zero duration, an empty list,
        /// blank note text or an invalid date; values of unlisted types are never considered empty.
        /// </summary>
        public virtual bool IsValueEmpty(PropertyInfo propertyInfo)
        {
            if (propertyInfo.PropertyType == typeof(DMPDuration))
            {
                DMPDuration value = (DashBoard.DMPDuration)propertyInfo.GetValue(this, null);
                return value == null || value.Duration == TimeSpan.Zero;
            }
            else if (propertyInfo.PropertyType == typeof(DMPRelationSeparatorList))
            {
                DMPRelationSeparatorList value = (DashBoard.DMPRelationSeparatorList)propertyInfo.GetValue(this, null);
                return value == null || value.Count == 0;
            }
            else if (propertyInfo.PropertyType == typeof(DMPAssignmentSeparatorList))
            {
                DMPAssignmentSeparatorList value = (DashBoard.DMPAssignmentSeparatorList)propertyInfo.GetValue(this, null);
                return value == null || value.Count == 0;
            }
            else if (propertyInfo.PropertyType == typeof(DMPTaskNote))
            {
                DMPTaskNote value = (DashBoard.DMPTaskNote)propertyInfo.GetValue(this, null);
                return value == null || String.IsNullOrEmpty(value.Text);
            }
            else if (propertyInfo.PropertyType == typeof(DMPDateTime))
            {
                DMPDateTime value = (DashBoard.DMPDateTime)propertyInfo.GetValue(this, null);
                return value == null || !value.isValid;
            }
            else if (propertyInfo.PropertyType == typeof(string))
            {
                string value = (string)propertyInfo.GetValue(this, null);
                return (String.IsNullOrEmpty(value));
            }
            else if (propertyInfo.PropertyType == typeof(Int32))
            {
                Int32 value = (Int32)propertyInfo.GetValue(this, null);
                return (value == 0);
            }
            else if (propertyInfo.PropertyType == typeof(double))
            {
                double value = (double)propertyInfo.GetValue(this, null);
                return (value == 0);
            }

            return false;
        }

        public bool PropertyChanged(string propertyName)
        {
            return PropertyChanged(propertyName, false, false);
        }
        /// <summary>
        /// Discards the cancelled flag from the full overload.
        /// </summary>
        public bool PropertyChanged(string propertyName, bool checkChanges, bool checkCancelled)
        {
            bool dummy = false;
            return PropertyChanged(propertyName, checkChanges, checkCancelled, ref dummy);
        }
        /// <summary>
        /// Returns false when the property is unknown, no snapshot exists or either value is null.
        /// An entry that is still open makes the property count as suggested. With checkChanges, a
        /// current value equal to an open suggestion means it came from the server, not an edit, so
        /// false is returned.
        /// </summary>
        public bool PropertyChanged(string propertyName, bool checkChanges, bool checkCancelled, ref bool cancelled)
        {
            PropertyInfo propertyInfo = this.GetType().GetProperty(propertyName);
            if (propertyInfo == null) return false;
            object current = propertyInfo.GetValue(this, null);
            if (snapshot == null) return false;
            object basis = propertyInfo.GetValue(snapshot, null);
            if (current == null || basis == null) return false;


            bool isSuggested = false;
            ChangeListDescriptor currentCLD = ChangeListDescriptor.GetChange(changes, propertyName);
            if (currentCLD != null && !currentCLD.IsCompleted && currentCLD.SuggestedList != null)
            {
                isSuggested = true;
                if (checkChanges && currentCLD.SuggestedList.Contains(current) && !currentCLD.IsDetailCompleted(currentCLD.SuggestedList.IndexOf(current)))
                    return false;
            }
            // string, DateTime, double, int ... should be all CompareTo functions for sure!
            System.Reflection.MethodInfo CompareTO = current.GetType().GetMethod("CompareTo", new Type[] { current.GetType() });
            if (CompareTO == null) return false;

            bool changed = ((int)CompareTO.Invoke(current, new object[] { basis }) != 0);
            if (changed)
                changed = ValidateChange(propertyName, current, basis);
            cancelled = false;
            // An unchanged value on a property with an open suggestion counts as a cancelled
            // change when checkCancelled is set, and the method then returns true. Example:
            // snapshot 5, current 5, open suggestion 7 gives true with cancelled set.
            if (!changed)
                if (isSuggested)
                    if (checkCancelled)
                        cancelled = true;
            if (!changed) return cancelled;
            else return true;

        }

        /// <summary>
        /// Base implementation accepts every difference; overrides return false to ignore
        /// differences they consider insignificant.
        /// </summary>
        protected virtual bool ValidateChange(string propertyName, object currentValue, object snapshotValue)
        {
            return true;
        }

        /// <summary>
        /// Appends a Value element whose UniqueTaskID, Property, Before and After attributes come
        /// from the descriptor, in that order.
        /// </summary>
        protected void AddValueElement(XmlDocument xmlDoc, XmlElement parent, PropertyChangeDescriptor descriptor)
        {
            XmlElement value = xmlDoc.CreateElement("Value");
            XmlAttribute valueUniqueTaskID = xmlDoc.CreateAttribute("UniqueTaskID");
            valueUniqueTaskID.Value = descriptor.UniqueTaskID.ToString();
            value.Attributes.Append(valueUniqueTaskID);
            XmlAttribute valueProperty = xmlDoc.CreateAttribute("Property");
            valueProperty.Value = descriptor.Property;
            value.Attributes.Append(valueProperty);
            XmlAttribute valueBefore = xmlDoc.CreateAttribute("Before");
            valueBefore.Value = descriptor.Before;
            value.Attributes.Append(valueBefore);
            XmlAttribute valueAfter = xmlDoc.CreateAttribute("After");
            valueAfter.Value = descriptor.After;
            value.Attributes.Append(valueAfter);
            parent.AppendChild(value);
        }
        #endregion

        #region IMailTemplateObject overrides
        public virtual int GetUniqueID() { return 0; } // only used by new tasks in server to display when project became occupied the id
        public virtual List<string> GetProperties() { return null; }
        public virtual string GetPropertyPrefix() { return null; }
        public virtual string GetValue(string property) { return null; }
        public virtual string GetTimephasedValue(string property, DateTime from, DateTime to) { return null; }
        public virtual DGVColumnsHelper.ColumnHelper GetColumn(string property) { return null; }
        public virtual Color GetColor() { return Color.Empty; }
        /// <summary>
        /// Properties and columns are built from the same column list in the same order, so entry i
        /// of MailTemplateProperties names column i of MailTemplateColumns. Example: prefix "Task."
        /// and display name "Name" give "Task.Name".
        /// </summary>
        protected void GetMailTemplateProperties(DGVColumnsHelper.DefaultColumnSets columnSet, string prefix, out List<string> MailTemplateProperties, out List<DGVColumnsHelper.ColumnHelper> MailTemplateColumns)
        {
            MailTemplateColumns = DGVColumnsHelper.TranslateColumnsToDisplay(DGVColumnsHelper.GetColumns(columnSet));
            MailTemplateProperties = new List<string>(MailTemplateColumns.Count);
            foreach (DGVColumnsHelper.ColumnHelper CH in MailTemplateColumns)
            {
                MailTemplateProperties.Add(prefix + CH.ColOriginalDisplayName);
            }
        }
        /// <summary>
        /// Returns null when the name lacks this prefix, so callers can tell that the name belongs
        /// to another prefix. Empty text means the column or property is unknown or the value is
        /// null; otherwise the value is formatted by GetDisplayString.
        /// </summary>
        protected virtual string GetMailTemplateValue(string property, string prefix, List<DGVColumnsHelper.ColumnHelper> MailTemplateColumns)
        {
            if (!property.StartsWith(prefix)) return null;
            DGVColumnsHelper.ColumnHelper CH = MailTemplateColumns.Find(delegate(DGVColumnsHelper.ColumnHelper CH1) { return CH1.ColOriginalDisplayName == property.Substring(prefix.Length); });
            if (CH == null) return String.Empty;
            PropertyInfo pi = this.GetType().GetProperty(CH.ColPropertyName);
            if (pi == null) return String.Empty;
            object value = pi.GetValue(this, null);
            if (value == null) return String.Empty;
            return GetDisplayString(pi, value);
        }
        /// <summary>
        /// Same prefix-and-display-name match as GetMailTemplateValue, returning the column itself,
        /// or null when nothing matches.
        /// </summary>
        protected DGVColumnsHelper.ColumnHelper GetMailTemplateColumn(string property, string prefix, List<DGVColumnsHelper.ColumnHelper> MailTemplateColumns)
        {
            if (!property.StartsWith(prefix)) return null;
            return MailTemplateColumns.Find(delegate(DGVColumnsHelper.ColumnHelper CH1) { return CH1.ColOriginalDisplayName == property.Substring(prefix.Length); });
        }        
        #endregion
    }
}
