using System;
using Logging = ObraRo.Logging;
using System.Collections.Generic;
using System.Reflection;
using System.Drawing;

using DashBoard.net.liveprojectserver;

namespace DashBoard
{
    /// <summary>
    /// A provisional change associated with a specific property that multiple users are modifying.
    /// </summary>
    public class ChangeListDescriptor
    {
        // functional members
        public string PropertyName = null;
        public bool UserMadeSelection = false;
        public bool ShowSuggestion;
        /// <summary>
        /// This is read once per instance, so a later change to the setting does not affect
        /// existing descriptors.
        /// </summary>
        public Color SuggestedColor = DashBoard.Properties.Settings.Default.ColorTransactions;          // cache this value for performance
        /// <summary>
        /// SuggestedList, ExpectedList, Transactions and AllDetails are parallel: position i in
        /// each describes the same change. AddChange appends to all four together, and
        /// RemoveCompletedChanges removes the same position from each, so any new code must keep
        /// their order and length in step.
        /// </summary>
        public List<object> SuggestedList = new List<object>();          // can be more than one if multiple users update the value
        public List<object> ExpectedList = new List<object>();
        public List<LPSTransaction> Transactions = new List<LPSTransaction>();
        public List<ServerTransactionDetail> AllDetails = new List<ServerTransactionDetail>();
        public bool hasConflicts = false;
        public bool hasDetailErrors = false;
        public object OriginalValue = null; // original value exported from MSP (or in this central database).
        public object SelectedValue = null; // may be object of the madeSelection of new value, or one of the suggested values in the list
        public string ConflictText;
        public bool IsVisible
        {
            get { return UserMadeSelection || ShowSuggestion; }
        }

        public virtual ChangeListDescriptor Clone()
        {
            // MemberwiseClone is shallow: the clone shares the same list instances as the source,
            // so adding or removing a change through either one affects both.
            ChangeListDescriptor clone = (ChangeListDescriptor)MemberwiseClone();
            return clone;
        }

        public string GetErrorText()
        {
            string error = string.Empty;
            // Each error is followed by a newline, so a non-empty result always ends with one;
            // with no errors the result is an empty string.
            for (int i = 0; i < AllDetails.Count; i++)
            {
                if (AllDetails[i].error_text != null && !AllDetails[i].error_text.Equals(string.Empty))
                    error += AllDetails[i].error_text + Environment.NewLine;
            }

            return error;
        }

        public string GetErrorText(int index)
        {
            // This returns null rather than an empty string when there is no error, and ToString
            // relies on that to add nothing.
            string error = null;
            if (index < AllDetails.Count)
            {
                if (AllDetails[index].error_text != null && !AllDetails[index].error_text.Equals(string.Empty))
                    error = AllDetails[index].error_text;
            }

            return error;
        }

        public override string ToString()
        {
            string tip = string.Empty;
            string modifier = string.Empty;
            uint modifierId = 0;
            
            if (!IsDeleteTask && !IsDeleteResource) // do not show Original for Task or Resource delete - because there is no applicable Original value
            {
                if (SuggestedList.Count == 1)
                    tip = "The original value is '" + OriginalValue + "'.";
                else if (SuggestedList.Count > 1) // only put OriginalValue if multiple messages
                    tip = "The original value is '" + OriginalValue + "'" + Environment.NewLine + "and there are multiple suggested changes:" + Environment.NewLine;
            }

            for (int i = 0; i < SuggestedList.Count; i++)
            {
                // This starts each entry on a new line. For the first entry that only happens
                // after the original-value header, so a delete tooltip has no leading newline.
                if (tip.Length > 0)
                    tip += Environment.NewLine;

                // Together with the newline above, entries after the first are separated by a
                // blank line.
                if (i != 0) // do not separate 1st suggested value from OriginalValue
                    tip += Environment.NewLine;

                if (!IsDeleteTask && !IsDeleteResource)
                    tip += "Suggested value of '" + SuggestedList[i].ToString() + "'." + Environment.NewLine;
                else
                    tip += "Delete task suggested:" + Environment.NewLine;

                if (!IsOffline(i))
                {
                    bool isAccepted = IsDetailAccepted(i);
                    bool isRejected = IsDetailRejected(i);

                    if (isAccepted == true)
                    {
                        tip += "Sent by " + GetSender(i) + "." + Environment.NewLine + 
                            "Accepted by " + GetApprover(i) + " at " + GetApproved(i) +"."; // must end with period - see ShowSuggestion code
                    }
                    else if (isRejected == true)
                    {
                        tip += "Sent by " + GetSender(i) + "." + Environment.NewLine + "Rejected by " + GetApprover(i) + " at " + GetApproved(i) + ".";
                    }
                    else if (IsModified(i, ref modifierId, ref modifier))
                    {
                        tip += "Sent by " + GetSender(i) + "." + Environment.NewLine + "Value last modified by " + modifier + " at " + GetModified(i) + ".";
                    }
                    else
                    {
                        tip += "Sent by " + GetSender(i) + " at " + GetSent(i); // must not end with period - see ShowSuggestion code
                    }
                }
                else
                {
                    tip += "Offline - not yet sent."; // must end with period - see ShowSuggestion code
                }

                string errorInfo = GetErrorText(i);
                if (errorInfo != null)
                    tip += Environment.NewLine + errorInfo; // must not end with period if it does not exist - see ShowSuggestion code
            }

            if (hasConflicts == true)
                tip += Environment.NewLine + Environment.NewLine + ConflictText;

            return tip;
        }

        public int GetSelectedIndex()
        {
            // This returns the first still-pending suggestion equal to SelectedValue, or -1 when
            // nothing is selected or only completed entries match.
            if (UserMadeSelection == true && SelectedValue != null)
            {
                for (int i = 0; i < SuggestedList.Count; i++)
                {
                    if (IsDetailCompleted(i) == false && SelectedValue.Equals(SuggestedList[i]) == true)
                        return i;
                }
            }

            return -1;
        }

        public bool IsSentByCurrentUser(int index)
        {
            return (UserAccountServer.CurrentUser != null && UserAccountServer.CurrentUser.user_data != null && UserAccountServer.CurrentUser.user_data.email == GetSender(index));
        }

        public bool IsManager(int index)
        {
            // && binds tighter than ?:, so an index past the end gives false.
            return (Transactions.Count > index && // not while adding one
                Transactions[index].IsCurrentUserManager == true ? true : false);
        }

        public string GetSender(int index)
        {
            string email = "Not available";

            if (Transactions.Count > index)
            {
                LPSUser sender = Transactions[index].Sender;
                if (sender != null)
                    email = sender.user_data.email;
            }

            return email;
        }

        public string GetApprover(int index)
        {
            string email = "Not available";
            if (AllDetails.Count > index && UserAccountServer.Cache != null)
            {
                uint approver_id = AllDetails[index].approver_id;
                LPSUser approver = UserAccountServer.Cache.GetUser(approver_id);
                if (approver != null)
                    email = approver.user_data.email;
            }

            return email;
        }

        public string GetModifier(int index)
        {
            string email = "Not available";
            if (AllDetails.Count > index && UserAccountServer.Cache != null)
            {
                uint modifier_id = AllDetails[index].modifier_id;
                LPSUser modifier = UserAccountServer.Cache.GetUser(modifier_id);
                if (modifier != null)
                    email = modifier.user_data.email;
            }

            return email;
        }

        public bool IsModified(int index)
        {
            uint modifierId = 0;
            string modifier = string.Empty;
            return IsModified(index, ref modifierId, ref modifier);
        }
        
        public bool IsModified(int index, ref uint modifierId, ref string modifier)
        {
            // This returns false whenever the user cache is not loaded, even if the detail was
            // modified.
            if (AllDetails.Count > index && Transactions.Count > index && UserAccountServer.Cache != null)
            {
                modifierId = AllDetails[index].modifier_id;

                // A detail counts as modified only when it has a modifier and its modified time
                // differs from the transaction's creation time. If the modifier is not in the
                // cache, modifier keeps the value passed in, and the method still returns true.
                if (modifierId != 0 &&
                    AllDetails[index].modified != Transactions[index].transaction_data.creation_time)
                {
                    LPSUser user = UserAccountServer.Cache.GetUser(modifierId);
                    if (user != null)
                        modifier = user.user_data.email;
                    return true;
                }
            }

            return false;
        }

        public string GetSent(int index)
        {
            string sent = "Not available";
            if (Transactions.Count > index)
                sent = Transactions[index].Sent;

            return sent;
        }

        /// <summary>
        /// For sorting rows
        /// </summary>
        public DateTime GetSentTime(int index)
        {
            // new DateTime() equals DateTime.MinValue, so rows with no selected suggestion sort as
            // the earliest.
            DateTime sentTime = new DateTime();
            if (index != -1 && Transactions.Count > index)
                sentTime = Transactions[index].SentTime;

            return sentTime;
        }

        /// <summary>
        /// Used for sorting rows
        /// </summary>
        public DateTime GetSentTime()
        {
            return GetSentTime(GetSelectedIndex());
        }

        /// <summary>
        /// For sorting rows
        /// </summary>
        public DateTime GetLatestSentTime()
        {
            // This stays DateTime.MinValue when there are no transactions.
            DateTime sentTime = DateTime.MinValue;
            foreach (LPSTransaction trans in Transactions)
            {
                if (trans.SentTime > sentTime)
                    sentTime = trans.SentTime;
            }
            return sentTime;
        }

        public string GetModified(int index)
        {
            string modifiedString = "Not available";
            if (AllDetails.Count > index)
            {
                DateTime attributeModified = AllDetails[index].modified;
                if (AllDetails[index].modified != default(DateTime))
                {
                    DateTime modified = AllDetails[index].modified;
                    modifiedString = modified.ToLocalTime().ToString(); // DateTime comes in from Server to Client as Universal time in all cases - so any operation must be local time (either in attribute or when gotten from transactiondetail)
                }
                else if (Transactions.Count > index)
                {
                    DateTime attributeModified2 = Transactions[index].transaction_data.modified;
                    if (Transactions[index].transaction_data.modified != default(DateTime)) // Transactions[index].modified is always same date as Transactions[index].transaction_data.modified - so if transaction_data.modified is not meaningful, use transaction_data.sent or .creation_time instead
                    {
                        DateTime modified = Transactions[index].transaction_data.modified;
                        modifiedString = modified.ToLocalTime().ToString(); // DateTime comes in from Server to Client as Universal time in all cases - so any operation must be local time (either in attribute or when gotten from transactiondetail)
                    }
                }
            }

            return modifiedString;
        }

        /// <summary>
        /// For sorting rows
        /// </summary>
        public DateTime GetModifiedTime(int index)
        {
            DateTime modified = new DateTime();
            // Unlike GetModified, this has no fallback to the transaction's time and converts even
            // an unset value.
            if (AllDetails.Count > index)
            {
                DateTime attributeModified = AllDetails[index].modified;
                modified = AllDetails[index].modified.ToLocalTime(); // DateTime comes in from Server to Client as Universal time in all cases - so any operation must be local time (either in attribute or when gotten from transactiondetail)
            }
            return modified;
        }

        public string GetApproved(int index)
        {
            string approvedString = "Not available";
            // Any status other than PENDING is treated as having an approval time.
            if (AllDetails.Count > index && AllDetails[index].status != TD_STATUS.PENDING)
            {
                DateTime attributeApproved = AllDetails[index].approval_time;
                DateTime approved = AllDetails[index].approval_time;
                approvedString = approved.ToLocalTime().ToString(); // DateTime comes in from Server to Client as Universal time in all cases - so any operation must be local time (either in attribute or when gotten from transactiondetail)
            }

            return approvedString;
        }

        /// <summary>
        /// For sorting rows
        /// </summary>
        public DateTime GetApprovedTime(int index)
        {
            DateTime approvedTime = new DateTime();
            // For PENDING details this stays at the default value, which is earlier than any
            // lastProjectUpdate used in GetSuggestedValue.
            if (AllDetails.Count > index && AllDetails[index].status != TD_STATUS.PENDING)
            {
                DateTime attributeApproved = AllDetails[index].approval_time;
                approvedTime = AllDetails[index].approval_time.ToLocalTime(); // DateTime comes in from Server to Client as Universal time in all cases - so any operation must be local time (either in attribute or when gotten from transactiondetail)
            }

            return approvedTime;
        }

        public bool IsNewTask
        {
            // Only the first transaction decides this, whereas the delete checks look at every
            // transaction.
            get { return (Transactions.Count > 0 && Transactions[0].IsNewTask); }
        }

        public bool IsDeleteTask
        {
            get 
            {
                foreach (LPSTransaction transaction in Transactions)
                {
                    if (transaction.IsDeleteTask)
                        return true;
                }

                return false;
            }
        }

        public bool IsNewResource
        {
            get { return (Transactions.Count > 0 && Transactions[0].IsNewResource); }
        }

        public bool IsDeleteResource
        {
            get
            {
                foreach (LPSTransaction transaction in Transactions)
                {
                    if (transaction.IsDeleteResource)
                        return true;
                }

                return false;
            }
        }

        public bool IsOffline(int index)
        {
            if (Transactions.Count <= index)
                return false;

            return Transactions[index].IsOffline;
        }

        public bool IsDetailCompleted(int index)
        {
            return IsDetailAccepted(index) || IsDetailRejected(index);
        }

        public bool IsDetailAccepted(int index)
        {
            if (AllDetails.Count <= index)
                return false;

            return (AllDetails[index].status == TD_STATUS.ACCEPTED);
        }

        public bool IsDetailRejected(int index)
        {
            if (AllDetails.Count <= index)
                return false;

            return (AllDetails[index].status == TD_STATUS.REJECTED);
        }

        /// <summary>
        /// This is true exactly when every detail is accepted or rejected and there is at least one
        /// detail.
        /// </summary>
        public bool IsCompleted
        {
            get { return (IsAccepted || IsRejected); }
        }

        public bool IsAccepted
        {
            // This is true only when AllDetails is non-empty, every detail is ACCEPTED or
            // REJECTED, and at least one is ACCEPTED. IsRejected mirrors it, so [ACCEPTED,
            // REJECTED] makes both true, and an empty list makes both false.
            get
            {
                bool isAccepted = false;
                foreach (ServerTransactionDetail detail in AllDetails)
                {
                    if (detail.status == TD_STATUS.ACCEPTED)
                    {
                        isAccepted = true;
                        continue;
                    }
                    else if (detail.status != TD_STATUS.REJECTED)
                        return false;
                }

                return isAccepted;
            }
        }

        public bool IsRejected
        {
            get
            {
                bool isRejected = false;
                foreach (ServerTransactionDetail detail in AllDetails)
                {
                    if (detail.status == TD_STATUS.REJECTED)
                    {
                        isRejected = true;
                        continue;
                    }
                    else if (detail.status != TD_STATUS.ACCEPTED)
                        return false;
                }

                return isRejected;
            }
        }

        public bool HasPendingChanges(bool byCurrentUserOrManagerOnly)
        {
            return GetPendingChanges(byCurrentUserOrManagerOnly).Count > 0;
        }

        public List<ServerTransactionDetail> GetPendingChanges(bool byCurrentUserOrManagerOnly)
        {
            List<ServerTransactionDetail> pendingDetails = new List<ServerTransactionDetail>();
            // index tracks the position in AllDetails so that the sender and manager checks read
            // the matching transaction.
            int index = 0;
            foreach (ServerTransactionDetail detail in AllDetails)
            {
                if (IsDetailCompleted(index) == false)
                {
                    if (byCurrentUserOrManagerOnly == false ||
                        IsSentByCurrentUser(index) ||
                        IsManager(index))
                        pendingDetails.Add(detail);
                }

                index++;
            }

            return pendingDetails;
        }

        public void ClearCompletedChanges()
        {
            try
            {
                if (AllDetails == null)
                    return;

                // This only records the IDs of accepted or rejected details in user settings; the
                // lists themselves are unchanged. An exception is logged and swallowed, so IDs
                // recorded before the failure stay recorded.
                foreach (ServerTransactionDetail detail in AllDetails)
                {
                    if (detail != null)
                    {
                        if (detail.status == TD_STATUS.ACCEPTED || detail.status == TD_STATUS.REJECTED)
                            DashBoard.Properties.Settings.Default.ClearedTransactionDetailIDs.Add(detail.transaction_project_detail_id);
                    }
                }
            }
            catch (Exception e)
            {
                Logging.Log(e);
            }
        }

        public void ClearChangedChanges()
        {
            try
            {
                if (AllDetails == null)
                    return;

                foreach (ServerTransactionDetail detail in AllDetails)
                {
                    if (detail != null)
                    {
                        // The two settings lists are parallel by position: an already known ID has
                        // its stored time overwritten, and a new one appends to both lists.
                        int index = DashBoard.Properties.Settings.Default.ClearedChangedTransactionDetailIDs.IndexOf(detail.transaction_project_detail_id);
                        if (index != -1)
                            DashBoard.Properties.Settings.Default.ClearedChangedTransactionDetailTimes[index] = detail.modified.ToLocalTime();
                        else
                        {
                            DashBoard.Properties.Settings.Default.ClearedChangedTransactionDetailIDs.Add(detail.transaction_project_detail_id);
                            DashBoard.Properties.Settings.Default.ClearedChangedTransactionDetailTimes.Add(detail.modified.ToLocalTime());
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logging.Log(e);
            }
        }

        public void RemoveCompletedChanges() // only removes completed without UI at runtime - are persisted in acceptedtransactiondetails.
        {
            if (AllDetails == null)
                return;

            int index = 0;
            AllDetails.RemoveAll(delegate(ServerTransactionDetail detail)
            {
                bool isRemoved = false;
                if (detail != null && (detail.status == TD_STATUS.ACCEPTED || detail.status == TD_STATUS.REJECTED))
                {
                    isRemoved = true;
                    // RemoveAll calls this predicate once per element in list order, and index
                    // counts only the entries kept so far. That makes it the entry's current
                    // position in the parallel lists, which shrink as matches are removed. For
                    // example, with details [accepted, pending, rejected], the first match removes
                    // position 0 and index stays 0. The pending entry moves index to 1, and the
                    // rejected one then removes position 1, which is where it sits after the first
                    // removal.
                    Transactions.RemoveAt(index);
                    SuggestedList.RemoveAt(index);
                    ExpectedList.RemoveAt(index);
                }
                else
                    index++;

                return isRemoved;
            });
        }

        // This constructor is used to CREATE a descriptor
        public ChangeListDescriptor(DataManagerProject DMP, LPSTransaction trans, net.liveprojectserver.ServerTransactionDetail detail, object original_value) // 20090131 - apparently, duplicate ListenerApp.QuestionMessageReceived.TransactionDetails.ForEach() can cause this to execute twice and add a duplicate AND THEN DashBoard.Completed_Transactions adds a dup of a dup (AddFirstServerTransaction) - SO DON'T ADD DUPLICATE HERE!
        {
            // PropertyName must be set before AddChange, which ignores a detail whose property
            // differs from it. Delete transactions are the exception.
            PropertyName = detail.property;
            AddChange(DMP, trans, detail, original_value);
        }

        /// <summary>
        /// used to ADD another change - when descriptor is in MSProjectDashBoard
        /// </summary>
        public void AddChange(DataManagerProject DMP, LPSTransaction trans, net.liveprojectserver.ServerTransactionDetail detail, object original_value) // 20090131 - apparently, duplicate ListenerApp.QuestionMessageReceived.TransactionDetails.ForEach() can cause this to execute twice and add a duplicate AND THEN DashBoard.Completed_Transactions adds a dup of a dup (AddFirstServerTransaction) - SO DON'T ADD DUPLICATE HERE!
        {
            // A task or resource delete is stored as the booleans false to true instead of a
            // property value, with OriginalValue false, and bypasses the property match and
            // conflict checks.
            if (trans.IsDeleteTask || trans.IsDeleteResource)
            {
                if (AllDetails.Contains(detail) == false)
                {
                    Transactions.Add(trans);
                    AllDetails.Add(detail);

                    // This reflects only the most recently added detail, so a later detail without
                    // error text clears the flag.
                    if (detail.error_text != null && !detail.error_text.Equals(string.Empty))
                        hasDetailErrors = true;
                    else
                        hasDetailErrors = false;

                    OriginalValue = false;
                    ExpectedList.Add(false);
                    SuggestedList.Add(true);
                }

                return;
            }

            if (detail.property == this.PropertyName)
            {
                if (AllDetails.Contains(detail) == false) // 20090131 - apparently, duplicate ListenerApp.QuestionMessageReceived.TransactionDetails.ForEach() can cause this to execute twice and add a duplicate AND THEN DashBoard.Completed_Transactions adds a dup of a dup (AddFirstServerTransaction) - SO DON'T ADD DUPLICATE HERE!
                {
                    Transactions.Add(trans);
                    AllDetails.Add(detail);

                    if (detail.error_text != null && !detail.error_text.Equals(string.Empty))
                        hasDetailErrors = true;
                    else
                        hasDetailErrors = false;

                    object expected_value = null;
                    object suggested_value = null;

                    // This test must come before the plain "Task" prefix below, which would also
                    // match TaskTimephased names. The AssignmentTimephased test comes before
                    // "Assignment" for the same reason.
                    if (PropertyName.StartsWith("TaskTimephased")) // TaskTimephased[N] showing Actual values (as changed) (plus, eventually, PercentComplete - 0-100 result from CWR and Remaining) inside up to 8 cells. Will be overwritten (MSP2007 only) with local sum of weekly TaskTimephased values, if available
                    {
                        DMPTimephasedAssignment dmpOld = new DMPTimephasedAssignment(DMP);
                        dmpOld.UnpackString(detail.value_before, DMP);
                        expected_value = dmpOld;
                        ExpectedList.Add(expected_value);

                        DMPTimephasedAssignment dmp = new DMPTimephasedAssignment(DMP);
                        dmp.UnpackString(detail.value_after, DMP);
                        suggested_value = dmp;
                        SuggestedList.Add(suggested_value);
                    }
                    else if (PropertyName.StartsWith("Task"))
                    {
                        PropertyInfo pi = typeof(DMPTask).GetProperty(PropertyName);
                        if (pi.PropertyType == typeof(DMPTaskNote)) // special field  - Notes replicated using a Stack
                        {
                            DMPTaskNote addValue = new DMPTaskNote((DMPTaskNote)original_value);
                            addValue.Text = detail.value_before;

                            expected_value = DMPTask.String2DMPTaskObject(DMP, string.Empty, PropertyName, pi.PropertyType, addValue); // preserves initials
                        }
                        else
                            expected_value = DMPTask.String2DMPTaskObject(DMP, detail.value_before, PropertyName, pi.PropertyType, original_value);  // "original_value" passed for PcsCalculator

                        ExpectedList.Add(expected_value);
                        // Completed details parse the after value relative to their own before
                        // value; pending ones parse it relative to the current original value.
                        if (detail.status == TD_STATUS.ACCEPTED || detail.status == TD_STATUS.REJECTED)
                            suggested_value = DMPTask.String2DMPTaskObject(DMP, detail.value_after, PropertyName, pi.PropertyType, expected_value);
                        else
                            suggested_value = DMPTask.String2DMPTaskObject(DMP, detail.value_after, PropertyName, pi.PropertyType, original_value); // "original_value" passed for PcsCalculator
                        SuggestedList.Add(suggested_value);
                    }
                    else if (PropertyName.StartsWith("Resource"))
                    {
                        PropertyInfo pi = typeof(DMPResource).GetProperty(PropertyName);
                        if (pi.PropertyType == typeof(DMPTaskNote)) // special field  - Notes replicated using a Stack
                        {
                            DMPTaskNote addValue = new DMPTaskNote((DMPTaskNote)original_value);
                            addValue.Text = detail.value_before;

                            expected_value = DMPResource.String2DMPResourceObject(DMP, string.Empty, PropertyName, pi.PropertyType, addValue); // preserves initials
                        }
                        else
                            expected_value = DMPResource.String2DMPResourceObject(DMP, detail.value_before, PropertyName, pi.PropertyType, original_value);

                        ExpectedList.Add(expected_value);
                        if (detail.status == TD_STATUS.ACCEPTED || detail.status == TD_STATUS.REJECTED)
                            suggested_value = DMPResource.String2DMPResourceObject(DMP, detail.value_after, PropertyName, pi.PropertyType, expected_value);
                        else
                            suggested_value = DMPResource.String2DMPResourceObject(DMP, detail.value_after, PropertyName, pi.PropertyType, original_value);
                        SuggestedList.Add(suggested_value);
                    }
                    else if (PropertyName.StartsWith("AssignmentTimephased"))
                    {
                        DMPTimephasedAssignment dmpOld = new DMPTimephasedAssignment(DMP);
                        dmpOld.UnpackString(detail.value_before, DMP);
                        expected_value = dmpOld;
                        ExpectedList.Add(expected_value);

                        DMPTimephasedAssignment dmp = new DMPTimephasedAssignment(DMP);
                        dmp.UnpackString(detail.value_after, DMP);
                        suggested_value = dmp;
                        SuggestedList.Add(suggested_value);
                    }
                    else if (PropertyName.StartsWith("Assignment"))
                    {
                        // The DMPAssignment member is looked up through GetPropertyName, while
                        // parsing still goes through DMPTask with the full PropertyName.
                        PropertyInfo pi = typeof(DMPAssignment).GetProperty(DMPAssignment.GetPropertyName(PropertyName));
                        expected_value = DMPTask.String2DMPTaskObject(DMP, detail.value_before, PropertyName, pi.PropertyType, original_value); // allows for equation
                        ExpectedList.Add(expected_value);
                        if (detail.status == TD_STATUS.ACCEPTED || detail.status == TD_STATUS.REJECTED)
                            suggested_value = DMPTask.String2DMPTaskObject(DMP, detail.value_after, PropertyName, pi.PropertyType, expected_value);
                        else
                            suggested_value = DMPTask.String2DMPTaskObject(DMP, detail.value_after, PropertyName, pi.PropertyType, original_value);
                        SuggestedList.Add(suggested_value);
                    }

                    // This is reassigned on every added detail, so it ends up coming from the last
                    // detail added.
                    if (detail.status == TD_STATUS.ACCEPTED || detail.status == TD_STATUS.REJECTED)
                        OriginalValue = expected_value; // sets this property for un-conflicted suggested changes to the last accepted or rejected value
                    else
                        OriginalValue = original_value; // sets this property for un-conflicted suggested changes to the last survey import value

                    // hasConflicts is never set back to false in this class, so once a conflict is
                    // found, later additions skip both checks.
                    if (IsNewTask == false && IsNewResource == false && hasConflicts == false && original_value != null) // hasConflicts only remains true for ONE MORE CHECK - it then ceases to be conflict (since it is approved) and hasConflicts remains FALSE permanently when TD_STATUS changes to ACCEPTED or REJECTED
                    {
                        if (detail.status != TD_STATUS.ACCEPTED && detail.status != TD_STATUS.REJECTED) // the expected value is not on the server when it is accepted or rejected (it is PropertyName's old base value)
                        {
                            // A pending change conflicts when both its before and after values
                            // differ from the current original value. For example, original 5,
                            // expected 3 and suggested 4 is a conflict. Original 5, expected 3 and
                            // suggested 5 is not, because the suggested value is already in place.
                            if (expected_value.Equals(original_value) == false && suggested_value.Equals(original_value) == false) // in this case the user who created the suggestion has to handle resolving the conflict
                            {
                                ConflictText = "Conflict: Expected current value of " + expected_value.ToString() + ".";
                                hasConflicts = true;
                            }
                        }

                        // SuggestedList already holds the value just added, which equals itself,
                        // so only another pending suggestion with a different value sets a
                        // conflict. Pending 4 and 6 conflict; pending 4 and 4 do not. This text
                        // overwrites any set by the check above.
                        int index = 0;
                        foreach (object suggested in SuggestedList)
                        {
                            if (!IsDetailCompleted(index) && suggested.Equals(suggested_value) == false) // TD_STATUS.ACCEPTED || TD_STATUS.REJECTED mean this is NOT a conflict
                            {
                                ConflictText = "Conflicting change exists.";
                                hasConflicts = true;
                                break;
                            }
                            index++;
                        }
                    }
                }
            }
        }

        public object GetSuggestedValue()
        {
            return GetSuggestedValue(false);
        }
       
        public object GetSuggestedValue(bool allowRejected)
        {
            return GetSuggestedValue(allowRejected, false);
        }

        public object GetSuggestedValue(bool allowRejected, bool allowAccepted)
        {
            return GetSuggestedValue(allowRejected, allowAccepted, DateTime.MaxValue);
        }

        public object GetSuggestedValue(bool allowRejected, bool allowAccepted, DateTime lastProjectUpdate)
        {
            object suggestedValue = null;
            LPSTransaction trans = null;
            ServerTransactionDetail detail = null;
            uint userId = 0;

            if (UserAccountServer.CurrentUser != null && UserAccountServer.CurrentUser.user_data != null)
                userId = UserAccountServer.CurrentUser.user_data.user_id;

            int index = 0;
            foreach (LPSTransaction t in Transactions) // An attribute MUST have only one matching transaction detail at any given time (but may have several transaction details of differing property)
            {
                ServerTransactionDetail d = AllDetails[index];
                // PENDING, ERROR and ORPHAN details always qualify. REJECTED qualifies only with
                // allowRejected. ACCEPTED qualifies with allowAccepted or when approved after
                // lastProjectUpdate. With the default DateTime.MaxValue, no approval time can be
                // later, so accepted details then need allowAccepted.
                if (d.status == TD_STATUS.PENDING || d.status == TD_STATUS.ERROR || d.status == TD_STATUS.ORPHAN || 
                    (allowRejected == true && d.status == TD_STATUS.REJECTED) ||
                    (allowAccepted == true || GetApprovedTime(index) > lastProjectUpdate) && d.status == TD_STATUS.ACCEPTED)
                {
                    if (d.property.Equals(PropertyName))
                    {
                        // The first eligible entry is taken, and a later one replaces it in two
                        // cases. It wins outright when it is the current user's and the held one
                        // is not. When both or neither are the current user's, it wins if it was
                        // modified later, or if the held one is accepted or rejected and this one
                        // is still pending. A change from another user never displaces one from
                        // the current user. For example, with current user 7, a pending change by
                        // user 3 at 10:00 and one by user 7 at 09:00 yield user 7's value.
                        if (suggestedValue == null ||
                            (t.transaction_data.sender_id == userId && trans.transaction_data.sender_id != userId) || // prioritize current users changes
                            ((t.transaction_data.sender_id == userId && trans.transaction_data.sender_id == userId) ||
                             (t.transaction_data.sender_id != userId && trans.transaction_data.sender_id != userId)) && 
                            (d.modified > detail.modified || // prioritize most recent change
                                (detail.status == TD_STATUS.REJECTED && d.status != TD_STATUS.REJECTED && d.status != TD_STATUS.ACCEPTED || // prioritize more-recently rejected change
                                 detail.status == TD_STATUS.ACCEPTED && d.status != TD_STATUS.REJECTED && d.status != TD_STATUS.ACCEPTED)))
                        {
                            suggestedValue = SuggestedList[index];
                            trans = t;
                            detail = d;
                        }
                    }
                }

                index++;
            }

            return suggestedValue;
        }

        public static object GetSelected(List<ChangeListDescriptor> changes2search, string propertyname)
        {
            ChangeListDescriptor cdl = GetChange(changes2search, propertyname);

            if (cdl != null)
                return cdl.SelectedValue;

            return null;
        }

        public static object GetSuggested(List<ChangeListDescriptor> changes2search, string propertyname, bool allowAccepted, DateTime lastProjectUpdate)
        {
            ChangeListDescriptor cdl = GetChange(changes2search, propertyname);

            if (cdl != null)
            {
                // Rejected changes are always excluded here. Accepted ones are allowed when the
                // caller asks or when ShowCurrentValueForAcceptedSuggestions is off.
                if (cdl.ShowSuggestion == true && cdl.SelectedValue == null)
                    return cdl.GetSuggestedValue(false, allowAccepted || !DashBoard.Properties.Settings.Default.ShowCurrentValueForAcceptedSuggestions, lastProjectUpdate);
                else
                    return cdl.SelectedValue;
            }

            return null;
        }

        public static ChangeListDescriptor GetChange(List<ChangeListDescriptor> changes2search, string propertyname)
        {
            ChangeListDescriptor cdl = null;
            try
            {
                // Any exception, such as a null list or a descriptor with a null PropertyName,
                // yields null, the same as no match.
                cdl = changes2search.Find(delegate(ChangeListDescriptor CD) { return CD.PropertyName.Equals(propertyname); });
            }
            catch
            {
            }

            return cdl;
        }

        public static List<ChangeListDescriptor> GetChanges(List<ChangeListDescriptor> changes2search, string propertyname)
        {
            List<ChangeListDescriptor> cdls = null;
            try
            {
                // This returns null on an exception but an empty list when nothing matches, so
                // callers must check for both.
                cdls = changes2search.FindAll(delegate(ChangeListDescriptor CD) { return CD.PropertyName.Equals(propertyname); });
            }
            catch
            {
            }

            return cdls;
        }
    }
}
