/*
 * Wraps the task-type enum (fixed duration, units or work) with display text and packing for the
 * server. Display strings convert both ways through the three constants, and unrecognised text
 * becomes fixed units. PackString writes the enum's integer value and UnpackString casts it back.
 * Values lists one instance per member in enum order and serves as the data source of the
 * task-type grid cell's combo box.
 */
using Logging = ObraRo.Logging;
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace DashBoard
{
	[System.ComponentModel.TypeConverter(typeof(DMPTaskTypeTypeConverter))]
    [Serializable]
	public class DMPTaskType : IServerPackUnpack, IComparable
	{
        public const string FixedDuration = "Fixed duration";
        public const string FixedUnits = "Fixed units";
        public const string FixedWork = "Fixed work";

        /// <summary>
        /// New instances default to fixed units.
        /// </summary>
        private TASKTYPE TType = TASKTYPE.FIXED_UNITS_VALUE;
        public TASKTYPE TaskType
        {
            get { return TType; }
            set { TType = value; }
        }

        /// <summary>
        /// Any value outside the three members, such as one set through UnpackString, displays as
        /// "Unknown Constraint Type".
        /// </summary>
        private string ConvertTaskTypeToString(TASKTYPE TaskType)
        {
            switch (TaskType)
            {
                case TASKTYPE.FIXED_DURATION_VALUE:
                {
                    return FixedDuration;
                }
                case TASKTYPE.FIXED_UNITS_VALUE:
                {
                    return FixedUnits;
                }
                case TASKTYPE.FIXED_WORK_VALUE:
                {
                    return FixedWork;
                }
                default:
                {
                    return "Unknown Constraint Type";
                }
            }
        }

        /// <summary>
        /// Matches the three constants exactly and case-sensitively; anything else becomes fixed
        /// units.
        /// </summary>
        private TASKTYPE ConvertStringToTaskType(string TaskType)
        {
            switch (TaskType)
            {
                case FixedDuration:
                {
                    return TASKTYPE.FIXED_DURATION_VALUE;
                }
                case FixedUnits:
                {
                    return TASKTYPE.FIXED_UNITS_VALUE;
                }
                case FixedWork:
                {
                    return TASKTYPE.FIXED_WORK_VALUE;
                }
                default:
                {
                    return TASKTYPE.FIXED_UNITS_VALUE;
                }
            }
        }

        public DMPTaskType()
		{
		}

		public DMPTaskType(string tasktype)
		{
            TaskType = ConvertStringToTaskType(tasktype);
		}

		public DMPTaskType(TASKTYPE ttype)
		{
            TaskType = ttype;
		}

		public DMPTaskType(DMPTaskType DMPTaskType)
		{
            TaskType = DMPTaskType.TaskType;
		}

		//
		// Overrides
		//
		public override string ToString()
		{
			return ConvertTaskTypeToString(TaskType);
		}

        /// <summary>
        /// Returns only 0 for equal or 1 for unequal, never a negative value, so it does not define
        /// an order.
        /// </summary>
        public int CompareTo(DMPTaskType other)
        {
            if (null != other && TaskType == other.TaskType)
            {
                return 0;
            }

            return 1;
        }

        public override bool Equals(object obj)
        {
            // Requires the exact type, so an instance of a subclass is never equal.
            if (null == obj || typeof(DMPTaskType) != obj.GetType()) return false;

            if (TaskType == ((DMPTaskType)obj).TaskType) return true;

            return false;
        }

        public override int GetHashCode()
        {
            return TaskType.GetHashCode();
        }

        //
        // Static members and accessors
        //

        public enum TASKTYPE
        {
            FIXED_DURATION_VALUE = 0,
            FIXED_UNITS_VALUE = 1,
            FIXED_WORK_VALUE = 2,
        }
        public static DMPTaskType[] Values = new DMPTaskType[]
        {
            new DMPTaskType(TASKTYPE.FIXED_DURATION_VALUE),
            new DMPTaskType(TASKTYPE.FIXED_UNITS_VALUE),
            new DMPTaskType(TASKTYPE.FIXED_WORK_VALUE)
        };
        public static string [] TaskTypeStrings = new string [] 
        {
            FixedDuration,
            FixedUnits,
            FixedWork
        };
	
        //
        // Serialization
        //
        public string PackString()
        {
            // For example, fixed work is packed as "2".
            return ((int)(this.TaskType)).ToString();
        }

        public void UnpackString(string source, object OptionalSource)
        {
            try
            {
                // A non-integer string is logged and leaves the type unchanged; an integer outside
                // 0–2 is cast without a check.
                TaskType = (TASKTYPE)int.Parse(source);
            }
            catch (Exception ex)
            {
                Logging.Log(ex);
            }
        }

        public int CompareTo(object obj)
        {
            if (null == obj) return 1;

            if (obj is DMPTaskType)
            {
                // Orders by display text: "Fixed duration" < "Fixed units" < "Fixed work", which
                // matches the enum order.
                return ToString().CompareTo(obj.ToString());
            }

            return 0;
        }
    }
}
