/*
 * Holds a task's date-based status as a value object. It packs as the integer of its enum for the
 * server and unpacks back from that text, displays one of four labels, and sorts by those labels.
 * Values gives one instance per status, in enum order.
 */
using System;

namespace DashBoard
{
	/// <summary>
	/// A task's progress against the current date, as DMPTask.TaskState sets it. Equality follows
	/// StatusType only.
	/// </summary>
    [Serializable]
	public class DMPTaskStatus : IServerPackUnpack, IComparable
	{
        public const string Late = "Late";
        public const string Completed = "Complete";
        public const string InProgress = "In Progress";
        public const string Future = "Future";

        public enum STATUSTYPES
        {
            LATE = 0,
            COMPLETED = 1,
            IN_PROGRESS = 2,
            FUTURE = 3,
        }

        /// <summary>
        /// A new status is FUTURE until it is set or unpacked.
        /// </summary>
        private STATUSTYPES SType = STATUSTYPES.FUTURE;
        public STATUSTYPES StatusType
        {
            get { return SType; }
            set { SType = value; }
        }

        public DMPTaskStatus()
		{
		}

		public DMPTaskStatus(STATUSTYPES stype)
		{
            StatusType = stype;
		}

        /// <summary>
        /// Entry i matches enum value i. Alarm conditions on the status field offer Values.
        /// </summary>
        public static DMPTaskStatus[] Values = new DMPTaskStatus[]
        {
            new DMPTaskStatus(STATUSTYPES.LATE),
            new DMPTaskStatus(STATUSTYPES.COMPLETED),
            new DMPTaskStatus(STATUSTYPES.IN_PROGRESS),
            new DMPTaskStatus(STATUSTYPES.FUTURE)
        };

		public override string ToString()
		{
            // Enum values outside the four named ones, such as an unchecked int from UnpackString,
            // fall to the default and show as Future.
            switch (StatusType)
            {
                case STATUSTYPES.LATE: return Late;
                case STATUSTYPES.COMPLETED: return Completed;
                case STATUSTYPES.IN_PROGRESS: return InProgress;
                default: return Future;
            }
		}

        public override bool Equals(object obj)
        {
            // obj must be exactly DMPTaskStatus, so an instance of a subclass never compares equal
            // here.
            if (null == obj || typeof(DMPTaskStatus) != obj.GetType()) return false;
            return StatusType == ((DMPTaskStatus)obj).StatusType;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public string PackString()
        {
            return ((int)StatusType).ToString();
        }

        public void UnpackString(string source, object OptionalSource)
        {
            try
            {
                // A null or non-numeric source makes int.Parse throw; the exception is logged and
                // the current status stays as it was.
                StatusType = (STATUSTYPES)int.Parse(source);
            }
            catch (Exception ex)
            {
                ObraRo.Logging.Log(ex);
            }
        }

        public int CompareTo(object obj)
        {
            if (null == obj) return 1;
            if (obj is DMPTaskStatus)
            {
                // Sorting is alphabetical by label, which gives the order Complete, Future, In
                // Progress, Late rather than the enum order LATE, COMPLETED, IN_PROGRESS, FUTURE.
                return ToString().CompareTo(obj.ToString());
            }
            return 0;
        }
    }
}
