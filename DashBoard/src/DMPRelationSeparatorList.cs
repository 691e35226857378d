/*
 * Holds the relations of one task to other tasks in a DataManagerProject and converts them to and
 * from the text packed into a task row. PackString writes each relation as owner path, target,
 * relation type and an optional lag, separated by semicolons. The target is an original unique ID,
 * a subproject path plus that ID and a task number, or the NEW marker plus a transaction ID for a
 * task not yet given an ID. UnpackString reverses this, looking targets up in the project to
 * refresh their current IDs. PackString and ToUniqueIDString need DMP set and otherwise fall back
 * to ToString.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

using ObraRo;

namespace DashBoard
{
    /// <summary>
    /// A list of relations between tasks - specifically between DMPTasks - 
    /// as opposed to general links such as to websites or project files.
    /// </summary>
	[Serializable()]
    public class DMPRelationSeparatorList : SeparatorList<DMPRelation>, ICloneable
    {
		/// <summary>
		/// Not serialized, so a deserialized list has no project until DMP is set or UnpackString
		/// is handed one.
		/// </summary>
		[NonSerialized]
		DataManagerProject dmp = null;

        /// <summary>
        /// (for serialization purposes only) the project to which
        /// the unique tasks belong.
        /// </summary>
		public DataManagerProject DMP
		{
			get { return dmp; }
			set { 
				dmp = value; 
			}
		}

		/// <summary>
		/// Prefix for a target that has no original unique ID yet; the digits after it are the
		/// relation's TransactionID.
		/// </summary>
		private const string NewTaskRelationMarker = "NEW";

		/// <summary>
		/// True for an empty list; false as soon as any relation has OriginalUniqueTaskID 0, the
		/// value UnpackString gives to NEW targets.
		/// </summary>
		public bool AllTasksExist
		{
			get
			{
				foreach(DMPRelation rln in this)
				{
					if(rln.OriginalUniqueTaskID==0)
						return false;
				}
				return true;
			}
		}

		public DMPRelationSeparatorList()
			: base()
		{}

		public DMPRelationSeparatorList(IEnumerable<DMPRelation> orig)
			: base(orig)
		{ }

        /// <summary>
        /// Empty pieces between commas are dropped, and pieces for which DMPRelation.Parse returns
        /// null are skipped. The DMP argument only goes to Parse; the returned list's own DMP is
        /// left unset.
        /// </summary>
        public static DMPRelationSeparatorList ParseFromIDs(
            string source,
            DataManagerProject DMP)
        {
            string[] delim = { "," };
            string[] Splits = source.Split(delim, StringSplitOptions.RemoveEmptyEntries);

            DMPRelation Item;
			DMPRelationSeparatorList Result = new DMPRelationSeparatorList();
            SeparatorList<DMPRelation> rslt = Result;
            foreach (string s in Splits)
            {
                Item = DMPRelation.Parse(s, DMP);
                if (Item != null)
                {
                    rslt.Add(Item);
                }
            }
            return Result;
        }

        /// <summary>
        /// Lists the relations by unique task ID rather than by task name.
        /// </summary>
        /// <returns>A string listing the ID's in this list instead of task names.</returns>
        public string ToUniqueIDString()
        {
            // Without a project this falls back to ToString. The separator goes between entries
            // only, so three relations give two separators.
            if (DMP != null)
            {
                bool first = true;
                StringBuilder result = new StringBuilder();
                foreach (DMPRelation rln in this)
                {
                    if (!first)
                        result.Append(this.Separator);
                    first = false;
                    result.Append(rln.ToUniqueIDString());
                }
                return result.ToString();
            }
            return this.ToString();
        }

        /// <summary>
        /// Lists match only with the same count and, position by position, the same UniqueTaskID
        /// and text, so the same relations in another order compare unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is DMPRelationSeparatorList)
            {
                DMPRelationSeparatorList lst = (DMPRelationSeparatorList)obj;
                if (lst.Count != this.Count)
                    return false;
                for (int n = 0; n < this.Count; n++)
                {
                    if (this[n].UniqueTaskID != lst[n].UniqueTaskID ||
                        this[n].ToString() != lst[n].ToString())
                        return false;
                }
                return true;
            }
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// A string to pack onto a taskrow, such as when this is flattened
        /// for saving.
        /// </summary>
        /// <returns></returns>
        public override string PackString()
        {
            if (DMP != null)
            {
                bool first = true;
                StringBuilder result = new StringBuilder();
                foreach (DMPRelation rln in this)
                {
                    if (!first)
                        result.Append(this.Separator);
                    first = false;
                    // The owner path field is always written, even when null or empty, so every
                    // packed entry starts with a path or with a semicolon.
                    result.Append(rln.OwnerPath+";");
                    // For example, a relation with no owner, original unique ID 42 and no
                    // subproject packs as ";42;" followed by its type text. In subproject sub with
                    // TaskID 7 the target becomes sub and 42.7 joined by the platform path
                    // separator. A new task with TransactionID 5 gives NEW5.
                    if (rln.OriginalUniqueTaskID > 0)
                    {
                        if (rln.SubprojectPath != null && rln.SubprojectPath != string.Empty)
                            result.Append(Path.Combine(
                                rln.SubprojectPath, rln.OriginalUniqueTaskID.ToString() + "." + rln.TaskID.ToString()) + ";");
                        else
                            result.Append(rln.OriginalUniqueTaskID + ";");
                    }
                    else if (rln.SubprojectPath != null && rln.SubprojectPath != string.Empty)
                        result.Append(Path.Combine(
                            rln.SubprojectPath,
                            NewTaskRelationMarker + rln.TransactionID.ToString()) + ";");
                    else
                        result.Append(NewTaskRelationMarker + rln.TransactionID.ToString() + ";");
                    
                    result.Append(rln.RelationTypeAsString());
                    // The lag is added only when the relation has one, which keeps it the optional
                    // last field that UnpackString checks for.
                    if (rln.ContainsLag)
                    {
                        result.Append(";");
                        result.Append(rln.LagTime.ToString());
                    }
                }
                return result.ToString();
            }
            return this.ToString();
        }

        /// <summary>
        /// Rebuilds the list from a packed string.
        /// </summary>
        /// <source>
        /// a string of relationships as used in the packing of a database row
        /// </source>
        public override void UnpackString(string source, object OptionalSource)
        {
            string[] delim1 = { "," };
            string[] delim2 = { ";" };

            string[] Splits1 = source.Split(delim1, StringSplitOptions.RemoveEmptyEntries);

            int OriginalUniqueTaskID = 0;
            int Obsolete = 0;

			// An optional DataManagerProject replaces DMP; with no project at all the method
			// returns before Clear, leaving the list as it was.
			if(OptionalSource is DataManagerProject)
				DMP = (DataManagerProject)OptionalSource;
			if(DMP==null) return;

            Clear();
            DMPRelation Item;
            SeparatorList<DMPRelation> rslt = this;
            foreach (string s in Splits1)
            {
                try
                {
                    DMPTask t = null;
                    Item = new DMPRelation();

                    // Empty fields are dropped, so the leading semicolon left by an empty owner
                    // path makes the target the first field.
                    string[] Splits2 = s.Split(delim2, StringSplitOptions.RemoveEmptyEntries);

                    if (Splits2.Length == 0)
                        continue;

                    int n = 0;
                    string ss = Splits2[n++];
                    // The first field is taken as the owner path only if the entry does not start
                    // with a semicolon and the field does not begin with a digit; for ";42;T" the
                    // target is 42 and there is no owner.
                    if (!s.TrimStart().StartsWith(";") && !Char.IsDigit(ss[0]))
                    {
                        Item.OwnerPath = ss;
                        ss = Splits2[n++];
                    }

                    bool TempTask = false;
                    if (ss.StartsWith(DMPRelationSeparatorList.NewTaskRelationMarker))
                    {
                        TempTask = true;
                        ss = ss.Substring(DMPRelationSeparatorList.NewTaskRelationMarker.Length);
                    }
                    // A target that is not a plain number is a subproject form. For sub, a
                    // separator and 42.7, the directory sub becomes SubprojectPath and 42 the
                    // original unique ID. The 7 is the task number tried when the ID lookup finds
                    // nothing.
                    if (!int.TryParse(ss, out OriginalUniqueTaskID))
                    {
                        Item.SubprojectPath = Path.GetDirectoryName(ss);
                        string s1 = IOServices.GetFileNameWithoutExtension(ss);
                        if (s1.StartsWith(DMPRelationSeparatorList.NewTaskRelationMarker))
                        {
                            // A new task in a subproject: the number is the TransactionID.
                            Item.TransactionID = uint.Parse(
                                s1.Substring(DMPRelationSeparatorList.NewTaskRelationMarker.Length));
                            OriginalUniqueTaskID = 0;
                            Obsolete = 0;
                        }
                        else
                        {
                        OriginalUniqueTaskID = int.Parse(s1);

                        string s2 = Path.GetExtension(ss);
                        t = DMP.GetTaskByOriginalUniqueIDAndProject(Item.SubprojectPath, 
                            OriginalUniqueTaskID);
                        if (t == null && s2 != null && s2 != string.Empty)
                        {
                            Obsolete = int.Parse(s2.Substring(1));
                            t = DMP.GetTaskByIDAndProject(Item.SubprojectPath,
                                Obsolete);
                        }
                        }
                    }
                    else
                    {
                        if (!TempTask)
                        {
							// With no owner path the task is looked up across the whole project,
							// otherwise within the owner's project.
							if(Item.OwnerPath==null || Item.OwnerPath.Trim()==string.Empty)
                            	t = DMP.GetTaskByOriginalUniqueID(OriginalUniqueTaskID);
							else
								t = DMP.GetTaskByOriginalUniqueIDAndProject(Item.OwnerPath, OriginalUniqueTaskID);
                        }
                        else
                        {
                            // A NEW target carries the transaction ID, and OriginalUniqueTaskID 0
                            // marks it as a task not yet saved.
                            Item.TransactionID = (uint)OriginalUniqueTaskID;
                            OriginalUniqueTaskID = 0;
                            Obsolete = 0;
                        }
                    }

					// A found task supplies its current IDs; otherwise the numbers read from the
					// string are kept.
					if (t != null)
					{
						Item.UniqueTaskID = t.TaskUniqueID;
						Item.TaskID = t.TaskID;
					}
					else
					{
						Item.UniqueTaskID = OriginalUniqueTaskID;
						Item.TaskID = Obsolete;
					}
					Item.OriginalUniqueTaskID = OriginalUniqueTaskID;

					// Type and lag are optional trailing fields; when they are missing, the
					// relation keeps the values a new DMPRelation starts with.
					if(Splits2.Length>n)
						Item.TypeOfRelation = DMPRelation.ParseRelationType(Splits2[n++]);
					if(Splits2.Length>n)
					{
						ss = Splits2[n++];
						Item.LagTime = DMPDuration.FromString(ss, DMP);
					}

					rslt.Add(Item);
                }
                catch (Exception e)
                {
					// A malformed entry is logged along with its raw text and then skipped; later
					// entries still load.
					Logging.Log(e);
					Logging.Log(s);
                }
            }
		}

        /// <summary>
        /// The copy shares the same project reference but holds its own clone of each relation.
        /// </summary>
        public object Clone()
        {
            DMPRelationSeparatorList result = new DMPRelationSeparatorList();
            result.DMP = DMP;
            foreach (DMPRelation td in this)
            {
                result.Add((DMPRelation)td.Clone());
            }
            return result;
        }

    };

}
