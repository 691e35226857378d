/*
 * Defines a rule that tests a DMBase object against two lists of conditions and renders one chosen
 * property of that object as text. The property named by Field is found through reflection,
 * optionally renamed by a static TranslateFieldName method on the object's type. The PropertyInfo
 * is cached until Field changes or an object whose type has a different name arrives. GetFields
 * builds the list of choosable task properties from the project column helpers. Clone copies the
 * condition lists deeply, and Store and Restore write and read the rule as tagged entries in an
 * ArrayList.
 */
using System;
using System.Collections.Generic; // List<string>
using System.Windows.Forms;
using System.Reflection;

/*
 * Helper routines to support rule creation.
 *
 */

namespace DashBoard
{
	public class TaskFieldRule : ICloneable
	{
		/// <summary>
		/// The getter never returns null: a null list, from the setter or otherwise, is replaced by
		/// a new empty one on first read.
		/// </summary>
		public List<AlarmCondition> OrConditions
		{
			get
			{
				if (orConditions == null)
				{
					orConditions = new List<AlarmCondition>();
				}
				return orConditions;
			}
			set
			{
				orConditions = value;
			}
		}
		public List<AlarmCondition> AndConditions
		{
			get
			{
				if (andConditions == null)
				{
					andConditions = new List<AlarmCondition>();
				}
				return andConditions;
			}
			set
			{
				andConditions = value;
			}
		}

		#region Application
		/// <summary>
		/// A disabled rule never matches, whatever its conditions; otherwise the result is that of
		/// EvaluateConditions.
		/// </summary>
		public bool Evaluate(DMBase task)
		{
			// Chack if the rule is enabled
			if (!RuleEnabled)
			{
				return false;
			}
			
			// Check conditions
			if (!EvaluateConditions(task)) return false;

			return true;
		}

		// At least one of the OrConditions must be satisfied,
		// or all the AndConditions must be satisfied.
		private bool EvaluateConditions(DMBase task)
		{
			// A rule with no conditions at all matches every task.
			if (OrConditions.Count == 0 && AndConditions.Count == 0)
				return true;

			// Each condition receives the object's runtime type, a GetSnapshot() result and the
			// object itself; GetSnapshot is called again for every condition evaluated.
			Type t = task.GetType();

			bool satisfied = false;

			foreach (AlarmCondition condition in OrConditions)
			{
				if (condition.EvaluateCondition(t, task.GetSnapshot(), task))
				{
					satisfied = true;
					break;
				}
			}

			// The AND list is tried only when no OR condition held and the AND list is non-empty,
			// e.g. OR [false] with AND [] gives false, while OR [] with AND [true, true] gives
			// true.
			if (!satisfied && AndConditions.Count > 0)
			{
				satisfied = true;

				foreach (AlarmCondition condition in AndConditions)
				{
					if (!condition.EvaluateCondition(t, task.GetSnapshot(), task))
					{
						satisfied = false;
						break;
					}
				}
			}

			return satisfied;
		}
		#endregion

		#region Rule generation
		public string GenerateString(DMBase task)
		{
			// The variable to be set
			if (!String.IsNullOrEmpty(Field))
			{
				// The lookup is redone when nothing is cached or the object's type name differs
				// from the cached type's name.
				if (propertyInfo == null || type.Name != task.GetType().Name)
				{
					type = task.GetType();
					string fieldName = Field;

					MethodInfo mi = type.GetMethod("TranslateFieldName", new Type[] { typeof(string) });
					if (mi != null)
					{
						// Invoked with no instance, so TranslateFieldName is called as a static
						// method that maps the stored field name to a property name.
						fieldName = (string)mi.Invoke(null, new object[] { Field });
					}

					propertyInfo = type.GetProperty(fieldName);
				}

				if (propertyInfo != null)
				{
					// A null value, or a field with no matching property, produces an empty
					// string; otherwise formatting is left to the task's GetDisplayString.
					object val = propertyInfo.GetValue(task, null);
					if (val != null)
					{
						return task.GetDisplayString(propertyInfo, val);
					}
				}
			}

			return String.Empty;
		}
		/// <summary>
		/// Shares the cached PropertyInfo with GenerateString and returns the first
		/// VisibleGanttAttribute's text, else the raw field name when the property lacks one or is
		/// not found, and an empty string when Field is empty.
		/// </summary>
		public string GenerateFieldString(DMBase task)
		{
			// The variable to be set
			if (!String.IsNullOrEmpty(Field))
			{
				if (propertyInfo == null || type.Name != task.GetType().Name)
				{
					type = task.GetType();
					string fieldName = Field;

					MethodInfo mi = type.GetMethod("TranslateFieldName", new Type[] { typeof(string) });
					if (mi != null)
					{
						fieldName = (string)mi.Invoke(null, new object[] { Field });
					}

					propertyInfo = type.GetProperty(fieldName);
				}

				if (propertyInfo != null)
				{
					object[] ca = propertyInfo.GetCustomAttributes(typeof(VisibleGanttAttribute), true);

					if (ca != null && ca.Length > 0)
					{
						foreach (VisibleGanttAttribute vga in (VisibleGanttAttribute[])ca)
						{
							return vga.ToString();
						}
					}
				}

				return Field;
			}

			return String.Empty;
		}
		#endregion

		/// <summary>
		/// Builds the sorted list of selectable task fields from every ALL_PROJECT_COLUMNS column
		/// not listed in IgnoredTaskFields, plus TaskName; with a null DMP, CustomField receives no
		/// alias delegate.
		/// </summary>
		public static List<CustomField> GetFields(DataManagerProject DMP)
		{
			List<CustomField> fields = new List<CustomField>();

			Type taskType = typeof(DMPTask);

			List<string> ignoredTaskFields = new List<string>(IgnoredTaskFields);

			CustomField.GetCustomFieldAliasDeleg GetCustomTaskAliasDeleg = null;
			if (DMP != null)
			{
				GetCustomTaskAliasDeleg = DMP.GetCustomTaskColumnHeader;
			}

			foreach (DGVColumnsHelper.ColumnHelper ch in DashBoard.DGVColumnsHelper.GetColumnHelpers(DashBoard.DGVColumnsHelper.DefaultColumnSets.ALL_PROJECT_COLUMNS))
			{
				if (!ignoredTaskFields.Contains(ch.ColPropertyName))
				{
					fields.Add(new CustomField(taskType, taskType.GetProperty(ch.ColName), GetCustomTaskAliasDeleg));
				}
			}
			foreach (string added in AddedTaskFields)
			{
				fields.Add(new CustomField(taskType, taskType.GetProperty(added), GetCustomTaskAliasDeleg));
			}

			fields.Sort();
			return fields;
		}

		/// <summary>
		/// Built once per rule with a null project and then cached, so no alias delegate is
		/// attached to these fields.
		/// </summary>
		public List<CustomField> Fields
		{
			get
			{
				if (fields == null)
				{
					fields = GetFields(null);
				}
				return fields;
			}
		}

		/// <summary>
		/// Setting Field drops the cached PropertyInfo, so the next GenerateString or
		/// GenerateFieldString call looks the property up again.
		/// </summary>
		public string Field
		{
			set
			{
				propertyInfo = null;
				field = value;
			}
			get { return field; }
		}

		#region Utility functions
		public override string ToString()
		{
			return Name;
		}

		private static string[] IgnoredTaskFields = new string[] { "TaskUniqueID", "TaskCalendar", "TaskNameBranch" };
		private static string[] AddedTaskFields = new string[] { "TaskName" };

		/// <summary>
		/// MemberwiseClone alone would leave both rules sharing the same condition lists; new lists
		/// of cloned conditions keep edits to the copy away from the original, while the cached
		/// reflection data and Fields list stay shared.
		/// </summary>
		public object Clone()
		{
			TaskFieldRule tfr = (TaskFieldRule)this.MemberwiseClone();

			// Deep clone both condition sets
			tfr.OrConditions = new List<AlarmCondition>(this.OrConditions.Count);
			foreach (AlarmCondition c in this.OrConditions)
			{
				tfr.OrConditions.Add((AlarmCondition)c.Clone());
			}
			tfr.AndConditions = new List<AlarmCondition>(this.AndConditions.Count);
			foreach (AlarmCondition c in this.AndConditions)
			{
				tfr.AndConditions.Add((AlarmCondition)c.Clone());
			}

			return tfr;
		}

		public string Name = "Task field rule";
		public bool RuleEnabled = true;

		/// <summary>
		/// Tags are written before each stored value; ENDLIST is fixed at 1000 to mark the end of
		/// the block.
		/// </summary>
		private enum StoreEnumerations
		{
			NAME, FIELD, ANDCONDITIONS, ORCONDITIONS, RULEENABLED, ENDLIST = 1000
		};

		//store
		public void Store(System.Collections.ArrayList AL)
		{
			AL.Add(this.GetType().ToString());

			AL.Add(StoreEnumerations.NAME);
			AL.Add(this.Name);
			AL.Add(StoreEnumerations.FIELD);
			AL.Add(this.Field);
			AL.Add(StoreEnumerations.RULEENABLED);
			AL.Add(this.RuleEnabled);

			// The getters never yield null, so both lists are always written, each as its tag, its
			// count and then every condition's own stored block.
			if (this.AndConditions != null)
			{
				AL.Add(StoreEnumerations.ANDCONDITIONS);
				AL.Add(this.AndConditions.Count);
				for (int i = 0; i < this.AndConditions.Count; i++)
				{
					this.AndConditions[i].Store(AL);
				}
			}
			if (this.OrConditions != null)
			{
				AL.Add(StoreEnumerations.ORCONDITIONS);
				AL.Add(this.OrConditions.Count);
				for (int i = 0; i < this.OrConditions.Count; i++)
				{
					this.OrConditions[i].Store(AL);
				}
			}

			AL.Add(StoreEnumerations.ENDLIST);
		}

		//restore
		public int Restore(System.Collections.ArrayList AL, int index)
		{
			int i = index;

			// A different type name leaves the index untouched, so the caller can tell that
			// nothing was read.
			if (AL[i++].ToString() != this.GetType().ToString()) return index;
			int j;

			bool cont = true;
			while (cont)
			{
				// Entries are read tag by tag until ENDLIST, so the tagged sections may appear in
				// any order.
				switch ((StoreEnumerations)AL[i++])
				{
					case StoreEnumerations.ENDLIST:
						cont = false;
						break;

					case StoreEnumerations.NAME:
						this.Name = (string)AL[i++];
						break;

					case StoreEnumerations.FIELD:
						this.Field = (string)AL[i++];
						break;

					case StoreEnumerations.RULEENABLED:
						this.RuleEnabled = (bool)AL[i++];
						break;

					case StoreEnumerations.ANDCONDITIONS:
						int j1count = (int)AL[i++];
						// Existing conditions are cleared before restored ones are added, and each
						// AlarmCondition.Restore returns the index just past its own block.
						this.AndConditions.Clear();
						for (j = 0; j < j1count; j++)
						{
							AlarmCondition rc = new AlarmCondition();
							i = rc.Restore(AL, i);
							this.AndConditions.Add(rc);
						}
						break;

					case StoreEnumerations.ORCONDITIONS:
						int j2count = (int)AL[i++];
						this.OrConditions.Clear();
						for (j = 0; j < j2count; j++)
						{
							AlarmCondition rc = new AlarmCondition();
							i = rc.Restore(AL, i);
							this.OrConditions.Add(rc);
						}
						break;
				}
			}
			return i;
		}
		#endregion

		#region private and protected methods and variables
		private List<AlarmCondition> orConditions = new List<AlarmCondition>();
		private List<AlarmCondition> andConditions = new List<AlarmCondition>();
		private List<CustomField> fields;

		private string field;
		private Type type;
		private PropertyInfo propertyInfo;
		#endregion
	}
}
