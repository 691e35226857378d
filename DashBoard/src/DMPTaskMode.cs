/*
 * Holds a task's scheduling mode as a small value object. It packs to and from its integer enum
 * value for the server, shows as one of two display strings, and sorts by that text; Values gives
 * one shared instance per mode.
 */
using System;

namespace DashBoard
{
	/// <summary>
	/// Whether a task is scheduled by the plan or by hand. Equality follows TaskMode only.
	/// </summary>
    [Serializable]
	public class DMPTaskMode : IServerPackUnpack, IComparable
	{
        public const string AutoScheduled = "Auto Scheduled";
        public const string ManuallyScheduled = "Manually Scheduled";

        public enum TASKMODE
        {
            AUTO_SCHEDULED = 0,
            MANUALLY_SCHEDULED = 1,
        }

        /// <summary>
        /// A fresh mode reads as AUTO_SCHEDULED, and keeps that value if a later unpack fails.
        /// </summary>
        private TASKMODE TMode = TASKMODE.AUTO_SCHEDULED;
        public TASKMODE TaskMode
        {
            get { return TMode; }
            set { TMode = value; }
        }

        public DMPTaskMode()
		{
		}

		public DMPTaskMode(TASKMODE tmode)
		{
            TaskMode = tmode;
		}

		public DMPTaskMode(DMPTaskMode DMPTaskMode)
		{
            TaskMode = DMPTaskMode.TaskMode;
		}

        /// <summary>
        /// Entry i matches enum value i. The task mode grid cell binds its combo box to Values.
        /// </summary>
        public static DMPTaskMode[] Values = new DMPTaskMode[]
        {
            new DMPTaskMode(TASKMODE.AUTO_SCHEDULED),
            new DMPTaskMode(TASKMODE.MANUALLY_SCHEDULED)
        };

		public override string ToString()
		{
            // Any value other than MANUALLY_SCHEDULED shows as the auto text, including an int
            // outside the enum that UnpackString accepted.
            return TaskMode == TASKMODE.MANUALLY_SCHEDULED ? ManuallyScheduled : AutoScheduled;
		}

        public override bool Equals(object obj)
        {
            if (null == obj || typeof(DMPTaskMode) != obj.GetType()) return false;
            return TaskMode == ((DMPTaskMode)obj).TaskMode;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public string PackString()
        {
            return ((int)TaskMode).ToString();
        }

        public void UnpackString(string source, object OptionalSource)
        {
            try
            {
                // int.Parse throws on null or non-numeric text; the catch logs it and leaves
                // TaskMode unchanged. A numeric string such as "7" parses and is cast without a
                // range check.
                TaskMode = (TASKMODE)int.Parse(source);
            }
            catch (Exception ex)
            {
                ObraRo.Logging.Log(ex);
            }
        }

        public int CompareTo(object obj)
        {
            if (null == obj) return 1;
            if (obj is DMPTaskMode)
            {
                // Ordering follows the display text, not the enum value, so "Auto Scheduled" sorts
                // before "Manually Scheduled"; an object of any other type compares as 0.
                return ToString().CompareTo(obj.ToString());
            }
            return 0;
        }
    }
}
