/*
 * Collects the outcome of applying project updates: transactions that succeeded or were rejected,
 * groups of failed transactions sharing one error reason, task/property pairs whose success is
 * pending, and an error flag. Results from several passes are merged with add, which skips entries
 * already present.
 */
using System;
using System.Collections.Generic;

namespace DashBoard
{
	public class ProjectUpdateResults
	{
        public List<LPSTransaction> Successfull = new List<LPSTransaction>();
        public List<LPSTransaction> Rejected = new List<LPSTransaction>();
        public List<SetOfFailures> Failures = new List<SetOfFailures>();
        public List<SetOfPendingSuccesses> PendingSuccesses = new List<SetOfPendingSuccesses>();
        public bool ThereWasAtLeastOneError = false;

        /// <summary>
        /// Default struct equality compares the list reference and the reason, so add treats two
        /// sets as duplicates only when they share the same list instance and an equal reason.
        /// </summary>
        public struct SetOfFailures
        {
            public List<LPSTransaction> Failures;
            public string ErrorReason;
        }
        public struct SetOfPendingSuccesses
        {
            public DMBase Task;
            public string Property;
        }

        internal void add(ProjectUpdateResults updateResults)
        {
            for (int i = 0; i < updateResults.Successfull.Count; i++)
                if (!this.Successfull.Contains(updateResults.Successfull[i]))
                    this.Successfull.Add(updateResults.Successfull[i]);
            for (int i = 0; i < updateResults.PendingSuccesses.Count; i++)
                if (!this.PendingSuccesses.Contains(updateResults.PendingSuccesses[i]))
                    this.PendingSuccesses.Add(updateResults.PendingSuccesses[i]);
            for (int i = 0; i < updateResults.Failures.Count; i++)
                if (!this.Failures.Contains(updateResults.Failures[i]))
                    this.Failures.Add(updateResults.Failures[i]);
            for (int i = 0; i < updateResults.Rejected.Count; i++)
                if (!this.Rejected.Contains(updateResults.Rejected[i]))
                    this.Rejected.Add(updateResults.Rejected[i]);

            this.ThereWasAtLeastOneError |= updateResults.ThereWasAtLeastOneError;
        }

        /// <summary>
        /// Struct equality means the same task object with an equal property string is stored once.
        /// </summary>
        internal void add(DMBase task, String property)
        {
            var pending = new SetOfPendingSuccesses { Property = property, Task = task };
            if (!this.PendingSuccesses.Contains(pending))
                this.PendingSuccesses.Add(pending);
        }



        /// <summary>
        /// Flattens every failure group into one list, skipping groups whose list is null;
        /// duplicates across groups are kept.
        /// </summary>
        internal List<LPSTransaction> GetAllFailedTransactions()
        {
            List<LPSTransaction> failures = new List<LPSTransaction>();
            foreach (var failure in this.Failures)
            {
                if(failure.Failures != null)
                    failures.AddRange(failure.Failures);
            }

            return failures;
        }

        /// <summary>
        /// ThereWasAtLeastOneError is not consulted here.
        /// </summary>
        public bool hasChanges()
        {
            return
                Successfull.Count > 0 ||
                Failures.Count > 0 ||
                Rejected.Count > 0 ||
                PendingSuccesses.Count > 0;
        }
	}
}
