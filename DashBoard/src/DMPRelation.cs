/*
 * Holds one predecessor link to another task: the task IDs, a relation type, an optional lag and
 * subproject paths. Parse reads text such as "Sub\12FS+2d", finds the task through
 * DataManagerProject, and fills in the IDs, type and lag. ToString writes the link back using
 * TaskID, and ToUniqueIDString writes it using OriginalUniqueTaskID. When TransactionID is
 * nonzero, the link points at a suggested task, and both OriginalUniqueTaskID and ToString look it
 * up in UserAccountServer.Cache. The descriptive-string helpers read the enum's Description
 * attributes, and GetConvertedRelationType maps the type onto the Gantt helper's enum.
 */
using Logging = ObraRo.Logging;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace DashBoard
{
	[Serializable]
	[TypeConverter(typeof(DMPRelationTypeConverter))]
	public class DMPRelation : ICloneable
	{
        /// <summary>
        /// TaskID is the number that ToString writes; Parse sets both IDs from the task it finds.
        /// </summary>
        public int TaskID;
        public int UniqueTaskID;
        /// <summary>
        /// A value of 0 means not yet known, which makes the getter try the transaction cache.
        /// </summary>
        private int originalUniqueTaskID;
        /// <summary>
        /// When nonzero, the link refers to a task from a transaction looked up in
        /// UserAccountServer.Cache; ToString calls such a transaction a suggestion.
        /// </summary>
        public uint TransactionID = 0;

        public int OriginalUniqueTaskID
        {
            get 
            {
                // The lookup runs only when no ID is stored yet, a transaction is set and the
                // cache exists. Once it finds a nonzero ID, that ID is stored and later reads skip
                // the lookup.
                if (originalUniqueTaskID == 0 && TransactionID != 0 && UserAccountServer.Cache != null)
                {
                    LPSTransaction trans = UserAccountServer.Cache.GetTransaction(TransactionID);

                    if (trans != null)
                    {
                        originalUniqueTaskID = (int)trans.TaskUniqueId;
                    }
                }
                return originalUniqueTaskID; 
            }
            set 
            {
                originalUniqueTaskID = value;
            }
        }

        /// <summary>
        /// The field defaults to FINISH_START, the first enum member with value 0, so a link whose
        /// text has no type code is finish-to-start.
        /// </summary>
        public RELATIONTYPE TypeOfRelation;
        public DMPDuration LagTime = null;
        /// <summary>
        /// SubprojectPath prefixes the written key, while OwnerPath takes the directory part of the
        /// text given to Parse.
        /// </summary>
        public string SubprojectPath = String.Empty;
        public string OwnerPath = String.Empty;

        public bool ContainsLag
        {
            // A null lag and a zero lag both count as no lag; this decides whether the "FS" code
            // and the lag text are written.
            get { return LagTime != null && LagTime.Duration != TimeSpan.Zero; }
        }

		//
		// Constructors
		//

		public DMPRelation()
		{
		}
		public DMPRelation(int taskID)
		{
			TaskID = taskID;
		}

		//
		// Static methods.
		//

        public static DMPRelation Parse(string s, DataManagerProject DMP)
        {
            DMPRelation Result = new DMPRelation();

            try
            {
                DMPTask ToTask = null;

                // Trace for "Sub\12FS+2d": OwnerPath is "Sub", s becomes "12FS+2d", the digit loop
                // stops at i = 2, and ID is 12.
                Result.OwnerPath = Path.GetDirectoryName(s).Trim();
                s = Path.GetFileName(s).Trim();
                int i = 0;
                for (; i < s.Length && Char.IsDigit(s, i); i++) { };
                int ID = 0;
                // Text without leading digits gives an empty substring, which TryParse rejects, so
                // no relation is returned.
                if (!int.TryParse(s.Substring(0, i), out ID)) return null;

                // With no directory part the ID is looked up in the main project; otherwise it is
                // looked up in the named subproject.
                if (Result.OwnerPath == null || Result.OwnerPath == String.Empty)
                {
                    ToTask = DMP.GetTaskByID(ID);
                }
                else
                {
                    ToTask = DMP.GetTaskByIDAndProject(Result.OwnerPath, ID);
                }

                if (null != ToTask)
                {
                    Result.UniqueTaskID = ToTask.TaskUniqueID;
                    Result.TaskID = ToTask.TaskID;
                    Result.OriginalUniqueTaskID = ToTask.TaskOriginalUniqueID;
                    s = s.Substring(i).Trim();
                    // A remainder shorter than two characters, as in "12" alone, keeps
                    // FINISH_START and leaves LagTime null.
                    if (s.Length >= 2)
                    {
                        RELATIONTYPE RType = ParseRelationType(s.Substring(0, 2));
                        // If the first two characters are not a type code they stay in s and are
                        // read as lag, so "12+3d" becomes FINISH_START with lag "3d".
                        if (RType != RELATIONTYPE.NOT_SET)
                        {
                            Result.TypeOfRelation = RType;
                            s = s.Substring(2).Trim();
                        }
                        if (s.StartsWith("+"))
                        {
                            s = s.Substring(1).Trim();
                        }
                        // In the trace, "FS+2d" sets FINISH_START and leaves "2d" for
                        // DMPDuration.FromString.
                        Result.LagTime = DMPDuration.FromString(s, DMP);
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exc)
            {
                // Any exception, from the lookup or from duration parsing, is logged together with
                // the text at that point, and the link is dropped.
                Logging.Log(exc);
                Logging.Log(s);
                return null;
            }
            return Result;
        }
		/// <summary>
		/// Codes must be exactly two uppercase characters; anything else gives NOT_SET.
		/// </summary>
		public static RELATIONTYPE ParseRelationType(string s)
		{
			switch (s)
			{
				case "FS": return RELATIONTYPE.FINISH_START;

				case "FF": return RELATIONTYPE.FINISH_FINISH;

				case "SF": return RELATIONTYPE.START_FINISH;

				case "SS": return RELATIONTYPE.START_START;
			}
			return RELATIONTYPE.NOT_SET;
		}
		
		public string RelationTypeAsString()
		{
			switch (TypeOfRelation)
			{

                // Finish-to-start is the default, so its code is written only when a lag follows:
                // "12" for a plain link, "12FS+2d" with lag. NOT_SET is written the same way, so
                // Parse reads it back as FINISH_START.
                case RELATIONTYPE.FINISH_START:
                case RELATIONTYPE.NOT_SET:
                    {
                        if (this.ContainsLag)
                            return "FS";
                        break;
                    }
				case RELATIONTYPE.FINISH_FINISH:
					return "FF";
				case RELATIONTYPE.START_FINISH:
					return "SF";
				case RELATIONTYPE.START_START:
					return "SS";
			}
			return String.Empty;
		}

		//
		// Enums
		public enum RELATIONTYPE
		{
            /// <summary>
            /// GetRelationTypeAsDescriptiveString reads these texts by reflection, so editing them
            /// changes what ParseRelationTypeFromDescriptiveString accepts.
            /// </summary>
            [Description("Finish-to-Start (FS)")]
			FINISH_START,
            [Description("Start-to-Start (SS)")]
			START_START,
            [Description("Finish-to-Finish (FF)")]
			FINISH_FINISH,
            [Description("Start-to-Finish (SF)")]
			START_FINISH,
            [Description("None")]
			NOT_SET
		}

        public static List<string> GetRelationTypesAsDescriptiveStrings()
        {
            List<string> Result = new List<string>();
            // Enum.GetValues orders members by value, so the list comes out as FS, SS, FF, SF,
            // None.
            foreach (RELATIONTYPE t in Enum.GetValues(typeof(RELATIONTYPE)))
            {
                Result.Add(GetRelationTypeAsDescriptiveString(t));
            }
            return Result;
        }

        public static string GetRelationTypeAsDescriptiveString(RELATIONTYPE type)
        {
            // If a member has no Description attribute, the method falls back to the enum name.
            FieldInfo fi = typeof(RELATIONTYPE).GetField(type.ToString());
            DescriptionAttribute[] attr = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);

            if (attr.Length > 0)
            {
                return attr[0].Description;
            }
            else
            {
                return type.ToString();
            }
        }

        public static RELATIONTYPE ParseRelationTypeFromDescriptiveString(string s)
        {
            foreach (RELATIONTYPE t in Enum.GetValues(typeof(RELATIONTYPE)))
            {
                if (GetRelationTypeAsDescriptiveString(t) == s)
                {
                    return t;
                }
            }
            // Unknown text yields FINISH_START, not NOT_SET; only "None" gives NOT_SET.
            return RELATIONTYPE.FINISH_START;
        }

        /// <summary>
        /// Builds a new link from the arguments alone; this instance's lag, paths and transaction
        /// are not carried over.
        /// </summary>
        internal DMPRelation RevertDirection(int ReversedTaskID, int ReversedTaskUniqueID, RELATIONTYPE RType)
        {
            DMPRelation Result = new DMPRelation();
            Result.TaskID = ReversedTaskID;
            Result.UniqueTaskID = ReversedTaskUniqueID;
            Result.TypeOfRelation = RType;
            return Result;
        }

        #region Object Overrides
        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            string KeyString = String.Empty;
            // With a transaction set but no cache, KeyString stays empty and only the type and lag
            // are written.
            if (this.TransactionID == 0)
            {
                KeyString = TaskID.ToString();
            }
            else if (this.TransactionID != 0 && UserAccountServer.Cache != null)
            {
                LPSTransaction trans = UserAccountServer.Cache.GetTransaction(TransactionID);
                if (trans != null)
                {
                    KeyString = "(New task: " + trans.NewTaskDescriptor + ")";
                }
                else
                {
                    KeyString = "(Suggestion id '"+TransactionID+"' not found)";
                }

            }

            if (!String.IsNullOrEmpty(this.SubprojectPath))
            {
                // For example, SubprojectPath "Sub" with TaskID 12 gives "Sub\12" on Windows.
                sb.Append(Path.Combine(this.SubprojectPath, KeyString));
            }
            else
            {
                sb.Append(KeyString);
            }
            sb.Append(RelationTypeAsString());
            if (ContainsLag)
            {
                // Positive lag gets an explicit "+", which Parse strips again; any other lag is
                // appended just as LagTime.ToString returns it.
                if (LagTime.Duration > TimeSpan.Zero)
                    sb.Append("+" + LagTime.ToString());
                else sb.Append(LagTime.ToString());
            }
            return sb.ToString();
        }

        /// <summary>
        /// Used to write the Predecessors field in the local project so it can be properly read for a project downloaded from
        /// SharePoint so we can know what suggested relationships are new 
        /// </summary>
        /// <returns></returns>
        public string ToUniqueIDString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            {
                if (!String.IsNullOrEmpty(this.SubprojectPath))
                {
                    // Reading OriginalUniqueTaskID here can trigger the transaction lookup in its
                    // getter.
                    sb.Append(Path.Combine(this.SubprojectPath, this.OriginalUniqueTaskID.ToString()));
                }
                else
                {
                    sb.Append(this.OriginalUniqueTaskID);
                }

                sb.Append(RelationTypeAsString());
                if (ContainsLag)
                {
                    if (LagTime.Duration > TimeSpan.Zero)
                        sb.Append("+" + LagTime.ToString());
                    else sb.Append(LagTime.ToString());
                }
            }
            return sb.ToString();
        }
        #endregion
        public GanttInterfaceHelperClass.RELATIONTYPE GetConvertedRelationType()
        {
            switch (this.TypeOfRelation)
            {
                case DMPRelation.RELATIONTYPE.START_START:
                    return GanttInterfaceHelperClass.RELATIONTYPE.START_START;
                case DMPRelation.RELATIONTYPE.START_FINISH:
                    return GanttInterfaceHelperClass.RELATIONTYPE.START_FINISH;
                case DMPRelation.RELATIONTYPE.FINISH_START:
                    return GanttInterfaceHelperClass.RELATIONTYPE.FINISH_START;
                case DMPRelation.RELATIONTYPE.FINISH_FINISH:
                    return GanttInterfaceHelperClass.RELATIONTYPE.FINISH_FINISH;
                default:
                    // NOT_SET, and any other value, maps to finish-to-start.
                    return GanttInterfaceHelperClass.RELATIONTYPE.FINISH_START;
            }
        }

        #region ICloneable Members

        public object Clone()
        {
            // MemberwiseClone would share the LagTime reference, so the clone gets its own
            // DMPDuration to keep lag edits separate.
            DMPRelation cloned = (DMPRelation)this.MemberwiseClone();
            if (this.LagTime != null)
            {
                cloned.LagTime = new DMPDuration(this.LagTime);
            }
            return cloned;
        }

        #endregion
    }
}
