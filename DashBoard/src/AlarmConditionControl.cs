/*
 * Edits a single AlarmCondition as one row: pick a field, a comparison and a value, with the value
 * editor chosen from the field's type. Choosing a field decides which value editor is visible and
 * whether CONTAINS and DOES_NOT_CONTAIN are offered. Choosing CHANGED, INCREASED or DECREASED
 * hides every value editor. The Condition property is the hand-off point: setting it loads the
 * controls through LoadCondition, and reading it writes them back through SaveCondition. Fields
 * must be bound before Condition is set, because the field lookup and the Value setter both depend
 * on the selected list item.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using ObraRo;

namespace DashBoard
{
	public partial class AlarmConditionControl : UserControl
	{
		/// <summary>
		/// Bound as the DataSource of comparisonComboBox; UpdateComparison changes this same list
		/// in place and then rebinds it.
		/// </summary>
		private List<EnumWrapper<AlarmCondition.ComparisonType>> comparisons = new List<EnumWrapper<AlarmCondition.ComparisonType>>();
		
		/// <summary>
		/// Returned by the Condition getter; SaveCondition sets it to null when no field is
		/// selected.
		/// </summary>
		private AlarmCondition condition = new AlarmCondition();
		
		private List<CustomField> fields = new List<CustomField>();

		/// <summary>
		/// With no field list this constructor always removes the three change-based comparisons,
		/// and no fields are bound until Fields is set.
		/// </summary>
		public AlarmConditionControl()
		{
			InitializeComponent();
			GraphicsServices.FixScaling(this);
			valueDurationTextField.ValidateFormat = false;
			// Builds a new list so the removals below and later edits by UpdateComparison touch
			// only this control's copy.
			comparisons = new List<EnumWrapper<AlarmCondition.ComparisonType>>(EnumWrapper<AlarmCondition.ComparisonType>.GetEnums().ToArray());			
			// List.Remove and Contains use Equals, so a freshly built wrapper matches an existing
			// entry only through EnumWrapper's equality, not by reference.
			comparisons.Remove(new EnumWrapper<AlarmCondition.ComparisonType>(AlarmCondition.ComparisonType.CHANGED));
			comparisons.Remove(new EnumWrapper<AlarmCondition.ComparisonType>(AlarmCondition.ComparisonType.DECREASED));
			comparisons.Remove(new EnumWrapper<AlarmCondition.ComparisonType>(AlarmCondition.ComparisonType.INCREASED));
			comparisonComboBox.DataSource = comparisons;
		}

		public AlarmConditionControl(List<CustomField> fields, bool allowChanged)
		{
			InitializeComponent();
			GraphicsServices.FixScaling(this);
			valueDurationTextField.ValidateFormat = false;
			comparisons = new List<EnumWrapper<AlarmCondition.ComparisonType>>(EnumWrapper<AlarmCondition.ComparisonType>.GetEnums().ToArray());
			// When allowChanged is true, CHANGED, DECREASED and INCREASED stay in the list, which
			// lets the user hide the value editors by picking one of them.
			if (!allowChanged)
			{
				comparisons.Remove(new EnumWrapper<AlarmCondition.ComparisonType>(AlarmCondition.ComparisonType.CHANGED));
				comparisons.Remove(new EnumWrapper<AlarmCondition.ComparisonType>(AlarmCondition.ComparisonType.DECREASED));
				comparisons.Remove(new EnumWrapper<AlarmCondition.ComparisonType>(AlarmCondition.ComparisonType.INCREASED));
			}
			comparisonComboBox.DataSource = comparisons;
			this.fields = fields;
			// Clearing DataSource first makes the combo box rebuild its items even if the same
			// list instance is assigned again.
			fieldComboBox.DataSource = null;
			fieldComboBox.DataSource = this.fields;
		}

		/// <summary>
		/// Writes the controls into the existing condition object, so the instance passed to the
		/// Condition setter is updated in place rather than replaced.
		/// </summary>
		private void SaveCondition()
		{
			// With no field selected, the Condition getter returns null instead of a half-filled
			// condition.
			if (Field == null)
			{
				condition = null;
				return;
			}

			if (condition == null)
				condition = new AlarmCondition();
			condition.Field = Field;
			condition.Comparison = Comparison;
			condition.Value = Value;
			condition.OnlyWhenChanged = andChangedCheckBox.Checked;
		}

		/// <summary>
		/// Order matters: setting Field raises the field handler, which picks the editor.
		/// Comparison must come before Value because UsesValuesList, and so the Value setter's
		/// branch, read the current comparison.
		/// </summary>
		private void LoadCondition()
		{
			if (condition == null)
				return;
			Field = condition.Field;
			Comparison = condition.Comparison;
			Value = condition.Value;
			andChangedCheckBox.Checked = condition.OnlyWhenChanged;
		}

		/// <summary>
		/// Adds or removes CONTAINS and DOES_NOT_CONTAIN so they are offered only for text-like
		/// fields, and rebinds only if the list actually changed. Example: switching from a string
		/// field with CONTAINS selected to a double field removes both entries, so the previous
		/// selection cannot be restored and the combo keeps whatever selection the rebinding
		/// leaves.
		/// </summary>
		private void UpdateComparison(bool allowContains)
		{
			AlarmCondition.ComparisonType previous = Comparison;
			bool update = false;
			if (allowContains)
			{
				if (comparisons.Contains(new EnumWrapper<AlarmCondition.ComparisonType>(AlarmCondition.ComparisonType.CONTAINS)) == false)
				{
					// Re-added entries go to the end of the list, so their position can differ
					// from the one in the initial enum order.
					comparisons.Add(new EnumWrapper<AlarmCondition.ComparisonType>(AlarmCondition.ComparisonType.CONTAINS));
					update = true;
				}
				if (comparisons.Contains(new EnumWrapper<AlarmCondition.ComparisonType>(AlarmCondition.ComparisonType.DOES_NOT_CONTAIN)) == false)
				{
					comparisons.Add(new EnumWrapper<AlarmCondition.ComparisonType>(AlarmCondition.ComparisonType.DOES_NOT_CONTAIN));
					update = true;
				}
			}
			else
			{
				if (comparisons.Contains(new EnumWrapper<AlarmCondition.ComparisonType>(AlarmCondition.ComparisonType.CONTAINS)))
				{
					comparisons.Remove(new EnumWrapper<AlarmCondition.ComparisonType>(AlarmCondition.ComparisonType.CONTAINS));
					update = true;
				}
				if (comparisons.Contains(new EnumWrapper<AlarmCondition.ComparisonType>(AlarmCondition.ComparisonType.DOES_NOT_CONTAIN)))
				{
					comparisons.Remove(new EnumWrapper<AlarmCondition.ComparisonType>(AlarmCondition.ComparisonType.DOES_NOT_CONTAIN));
					update = true;
				}
			}
			if (update == false)
				return;
			// Stops comparisonComboBox_SelectedIndexChanged from reacting while the DataSource is
			// swapped; otherwise each rebinding would re-run the field handler partway through.
			changingComparisonSource = true;
			comparisonComboBox.DataSource = null;
			comparisonComboBox.DataSource = comparisons;
			if (comparisons.Contains(new EnumWrapper<AlarmCondition.ComparisonType>(previous)))
				Comparison = previous;
			changingComparisonSource = false;
		}

		/// <summary>
		/// Matches by Property.Name first, then by Name, and the first match in list order wins. A
		/// name that matches nothing leaves the current selection unchanged. The getter returns the
		/// same key: Property.Name when a property exists, otherwise Name, otherwise null.
		/// </summary>
		private string Field
		{
			set
			{
				if (fields == null)
					return;
				int index = fields.FindIndex(delegate(CustomField CF)
				{
					if (CF.Property != null && CF.Property.Name == value)
						return true;
					if (CF.Name != null && CF.Name == value)
						return true;
					return false;
				});
				if (index >= 0)
				{
					fieldComboBox.SelectedIndex = index;
				}
			}
			get
			{
				if (fieldComboBox.SelectedItem != null)
				{
					CustomField obj = (CustomField)fieldComboBox.SelectedItem;
					if (obj != null && obj.Property != null)
						return obj.Property.Name;
					if (obj != null && obj.Name != null)
						return obj.Name;
				}
				return null;
			}
		}

		/// <summary>
		/// Reflection property of the selected field, or null when nothing is selected.
		/// </summary>
		private PropertyInfo Property
		{
			get
			{
				if (fieldComboBox.SelectedItem != null)
				{
					return ((CustomField)fieldComboBox.SelectedItem).Property;
				}
				return null;
			}
		}

		/// <summary>
		/// True only when the field supplies its own non-empty Values list and the comparison
		/// compares against a value. Example: Values holding two entries with EQUAL gives true;
		/// with CHANGED it gives false.
		/// </summary>
		private bool UsesValuesList(CustomField cf)
		{
			return cf.Values != null && cf.Values.Count > 0 && Comparison != AlarmCondition.ComparisonType.CHANGED && Comparison != AlarmCondition.ComparisonType.INCREASED && Comparison != AlarmCondition.ComparisonType.DECREASED;
		}

		private object Value
		{
			set
			{
				// A null value is ignored, so the editor keeps whatever it showed before.
				if (value == null)
					return;
				CustomField cfItem = (CustomField)fieldComboBox.SelectedItem;
				if (cfItem == null)
					return;
				// A declared Property's type overrides CustomField.Type, matching the field
				// handler's choice of editor.
				Type t = cfItem.Type;
				if (cfItem.Property != null)
					t = cfItem.Property.PropertyType;
				// The combo branch is taken whenever the field has its own Values list and a value
				// is compared, whatever its type. This must match the field handler
				// and the getter.
				if (UsesValuesList(cfItem) || t == typeof(DMPCostAccrual) || t == typeof(DMPTaskStatus) || t == typeof(DMPTaskConstraintType) || t == typeof(DMPTaskType))
				{
					valueComboBox.SelectedItem = value;
				}
				else if (t == typeof(string))
				{
					valueTextBox.Text = (string)value;
				}
				else if (t == typeof(double))
				{
					valueNumericUpDownPlus.Value = (decimal)(double)value;
					valueNumericUpDownPlus.PostFix = string.Empty;
				}
				else if (t == typeof(int))
				{
					valueNumericUpDownPlus.Value = (int)value;
					// PostFix is set to a space and then cleared, so both assignments change it
					// and the final empty value is written even when it was already empty.
					valueNumericUpDownPlus.PostFix = " ";
					valueNumericUpDownPlus.PostFix = string.Empty;
				}
				else if (t == typeof(bool))
				{
					valueCheckBox.Checked = (bool)value;
				}
				else if (t == typeof(DMPDateTime))
				{
					// An invalid date only clears the picker's checkbox; the shown date is left as
					// it was.
					DMPDateTime tmpValue = (DMPDateTime)value;
					valueDateTimePickerPlus.Checked = tmpValue.isValid;
					if (tmpValue.isValid)
						valueDateTimePickerPlus.Value = tmpValue.Date;
				}
				else if (t == typeof(DMPDuration))
				{
					DMPDuration tmpDuration = (DMPDuration)value;
					// The duration's own project is handed to the field before SetDuration, so the
					// duration is shown against that project.
					if (tmpDuration.DMP != null)
						valueDurationTextField.DMP = tmpDuration.DMP;
					valueDurationTextField.SetDuration((DMPDuration)value);
				}
                else if (t == typeof(DMPRelationSeparatorList))
                {
                    // These three types accept either their own object, shown through ToString, or
                    // a plain string, because the getter returns them as text; a saved condition
                    // therefore reloads through the string branch.
                    if (value is DMPRelationSeparatorList)
                        valueTextBox.Text = value.ToString();
                    else if (value is string)
                        valueTextBox.Text = (string)value;
                }
                else if (t == typeof(DMPTaskNote))
                {
                    if (value is DMPTaskNote)
                        valueTextBox.Text = value.ToString();
                    else if (value is string)
                        valueTextBox.Text = (string)value;
                }
                else if (t == typeof(DMPAssignmentSeparatorList))
                {
                    if (value is DMPAssignmentSeparatorList)
                        valueTextBox.Text = value.ToString();
                    else if (value is string)
                        valueTextBox.Text = (string)value;
                }
			}
			// Reads the visible editor and returns a value of the matching type. Null is returned
			// when no field is selected or the type has no branch here.
			get
			{
				CustomField cfItem = (CustomField)fieldComboBox.SelectedItem;
				if (cfItem != null)
				{
					Type t = cfItem.Type;
					if (cfItem.Property != null)
						t = cfItem.Property.PropertyType;
					if (UsesValuesList(cfItem) || t == typeof(DMPCostAccrual) || t == typeof(DMPTaskStatus) || t == typeof(DMPTaskConstraintType) || t == typeof(DMPTaskType))
					{
						return valueComboBox.SelectedItem;
					}
					else if (t == typeof(string))
					{
						return valueTextBox.Text;
					}
					else if (t == typeof(double))
					{
						return (double)valueNumericUpDownPlus.Value;
					}
					else if (t == typeof(int))
					{
						return (int)valueNumericUpDownPlus.Value;
					}
					else if (t == typeof(bool))
					{
						return valueCheckBox.Checked;
					}
					else if (t == typeof(DMPDateTime))
					{
						if (valueDateTimePickerPlus.Checked)
						{
							DateTime d = valueDateTimePickerPlus.Value;
							// The time of day is dropped and set to 08:00. Example: a picked value
							// of 14:30 on some day becomes 08:00 on that same day, built with the
							// project held by DMP.
							return new DMPDateTime(new DateTime(d.Year, d.Month, d.Day, 8, 0, 0), DMP);
						}
						else
							return new DMPDateTime(DateTime.MinValue, DMP);
					}
					else if (t == typeof(DMPDuration))
					{
						return valueDurationTextField.GetDuration();
					}
                    else if (t == typeof(DMPRelationSeparatorList))
                    {
                        return valueTextBox.Text;
                    }
                    else if (t == typeof(DMPTaskNote))
                    {
                        return valueTextBox.Text;
                    }
                    else if (t == typeof(DMPAssignmentSeparatorList))
                    {
                        return valueTextBox.Text;
                    }
                }
				return null;
			}
		}

		private AlarmCondition.ComparisonType Comparison
		{
			set
			{
				EnumWrapper<AlarmCondition.ComparisonType> wrapper = new EnumWrapper<AlarmCondition.ComparisonType>(value);
				// IndexOf gives -1 for a comparison not in the current list, which clears the
				// selection.
				comparisonComboBox.SelectedIndex = comparisonComboBox.Items.IndexOf(wrapper);
			}
			get
			{
				if (comparisonComboBox.SelectedItem != null)
					return ((EnumWrapper<AlarmCondition.ComparisonType>)comparisonComboBox.SelectedItem).obj;
				// With nothing selected, EQUAL is reported, so the value editors stay usable.
				return AlarmCondition.ComparisonType.EQUAL;
			}
		}

		/// <summary>
		/// Write-only; the checkbox state is read back only through SaveCondition.
		/// </summary>
		public bool OnlyWhenChanged
		{
			set { andChangedCheckBox.Checked = value; }
		}

		/// <summary>
		/// FieldChangedEvent fires on every field selection change, RemoveEvent on the remove icon,
		/// and ChangedEvent on any edit in a value editor.
		/// </summary>
		public event EventHandler FieldChangedEvent;
		public event EventHandler RemoveEvent;
		public event EventHandler ChangedEvent;

		public AlarmCondition Condition
		{
			set
			{
				condition = value;
				LoadCondition();
			}
			get
			{
				SaveCondition();
				return condition;
			}
		}

		public List<CustomField> Fields
		{
			set
			{
				fields = value;
				fieldComboBox.DataSource = null;
				fieldComboBox.DataSource = fields;
			}
			get { return fields; }
		}

		/// <summary>
		/// The project is stored on the duration field; the Value getter also uses it to build
		/// DMPDateTime values.
		/// </summary>
		public DataManagerProject DMP
		{
			get { return valueDurationTextField.DMP; }
			set { valueDurationTextField.DMP = value; }
		}

		/// <summary>
		/// Only shows or hides the remove icon; RemoveEvent still has to be handled by the
		/// container.
		/// </summary>
		public bool AllowRemove
		{
			set { removePictureBox.Visible = value; }
		}

		/// <summary>
		/// Hides every value editor and then shows at most one. A non-empty Values list is checked
		/// before the type, so it wins over any type-specific editor. For change-based comparisons
		/// no editor or value label is shown.
		/// </summary>
		private void fieldComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (fieldComboBox.SelectedItem != null)
			{
				CustomField field = (CustomField)fieldComboBox.SelectedItem;
				valueComboBox.Visible = false;
				valueTextBox.Visible = false;
				valueNumericUpDownPlus.Visible = false;
				valueCheckBox.Visible = false;
				valueDateTimePickerPlus.Visible = false;
				valueLabel.Visible = false;
				valueDurationTextField.Visible = false;
				Type fieldType = null;
				if (field.Property != null)
				{
					fieldType = field.Property.PropertyType;
				}
				else
				{
					fieldType = field.Type;
				}
				if (fieldType != null)
				{
					if (Comparison != AlarmCondition.ComparisonType.CHANGED && Comparison != AlarmCondition.ComparisonType.INCREASED && Comparison != AlarmCondition.ComparisonType.DECREASED)
					{
						if (field.Values != null && field.Values.Count > 0)
						{
							valueComboBox.Visible = true;
							valueComboBox.DataSource = null;
							valueComboBox.DataSource = field.Values;
						}
						else if (fieldType == typeof(string) || fieldType == typeof(DMPRelationSeparatorList) || fieldType == typeof(DMPTaskNote) || fieldType == typeof(DMPAssignmentSeparatorList))
						{
							valueTextBox.Visible = true;
						}
						else if (fieldType == typeof(double) || fieldType == typeof(int))
						{
							valueNumericUpDownPlus.Visible = true;
							valueNumericUpDownPlus.PostFix = " ";
							valueNumericUpDownPlus.PostFix = string.Empty;
						}
						else if (fieldType == typeof(bool))
						{
							valueCheckBox.Visible = true;
						}
						else if (fieldType == typeof(DMPDateTime))
						{
							valueDateTimePickerPlus.Visible = true;
						}
						else if (fieldType == typeof(DMPDuration))
						{
							valueDurationTextField.Visible = true;
						}
						else if (fieldType == typeof(DMPCostAccrual))
						{
							valueComboBox.Visible = true;
							valueComboBox.DataSource = null;
							valueComboBox.DataSource = DMPCostAccrual.Values;
						}
						else if (fieldType == typeof(DMPTaskConstraintType))
						{
							valueComboBox.Visible = true;
							valueComboBox.DataSource = null;
							valueComboBox.DataSource = DMPTaskConstraintType.Values;
						}
						else if (fieldType == typeof(DMPTaskType))
						{
							valueComboBox.Visible = true;
							valueComboBox.DataSource = null;
							valueComboBox.DataSource = DMPTaskType.Values;
						}
						else if (fieldType == typeof(DMPTaskStatus))
						{
							valueComboBox.Visible = true;
							valueComboBox.DataSource = null;
							valueComboBox.DataSource = DMPTaskStatus.Values;
						}
						valueLabel.Visible = true;
					}
				}
				// Only text-like types allow the contains comparisons; a null field type also
				// counts as not text-like.
				bool allowContains = fieldType == typeof(string) || fieldType == typeof(DMPRelationSeparatorList) || fieldType == typeof(DMPTaskNote) || fieldType == typeof(DMPAssignmentSeparatorList);
				UpdateComparison(allowContains);
				// A field with no resolvable type leaves the comparison box disabled.
				comparisonComboBox.Enabled = fieldType != null;
			}

			// Raised even when no item is selected, for example while the DataSource is being
			// cleared.
			if (FieldChangedEvent != null)
				FieldChangedEvent(this, EventArgs.Empty);
		}

		private bool changingComparisonSource = false;

		/// <summary>
		/// Change-based comparisons need no value, so the editors are hidden and the
		/// only-when-changed checkbox is disabled. Any other comparison re-runs the field handler
		/// to rebuild the right editor.
		/// </summary>
		private void comparisonComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (changingComparisonSource)
				return;
			if (Comparison == AlarmCondition.ComparisonType.CHANGED || Comparison == AlarmCondition.ComparisonType.INCREASED || Comparison == AlarmCondition.ComparisonType.DECREASED)
			{
				andChangedCheckBox.Enabled = false;
				valueComboBox.Visible = false;
				valueTextBox.Visible = false;
				valueNumericUpDownPlus.Visible = false;
				valueCheckBox.Visible = false;
				valueDateTimePickerPlus.Visible = false;
				valueLabel.Visible = false;
				valueDurationTextField.Visible = false;
			}
			else
			{
				andChangedCheckBox.Enabled = true;
				// This also raises FieldChangedEvent, even though the field itself did not change.
				fieldComboBox_SelectedIndexChanged(fieldComboBox, e);
			}
		}

		private void removePictureBox_Click(object sender, EventArgs e)
		{
			if (RemoveEvent != null)
				RemoveEvent(this, EventArgs.Empty);
		}

		/// <summary>
		/// Wired to SelectedIndexChanged, not TextChanged, so typed text that matches no list item
		/// raises nothing.
		/// </summary>
		private void valueComboBox_TextChanged(object sender, EventArgs e)
		{
			if (ChangedEvent != null)
				ChangedEvent(this, EventArgs.Empty);
		}

		private void valueNumericUpDownPlus_ValueChanged(object sender, EventArgs e)
		{
			// Clears the suffix on every value change before notifying listeners.
			valueNumericUpDownPlus.PostFix = string.Empty;
			if (ChangedEvent != null)
				ChangedEvent(this, EventArgs.Empty);
		}

		private void valueDateTimePickerPlus_ValueChanged(object sender, EventArgs e)
		{
			if (ChangedEvent != null)
				ChangedEvent(this, EventArgs.Empty);
		}

		private void valueTextBox_TextChanged(object sender, EventArgs e)
		{
			if (ChangedEvent != null)
				ChangedEvent(this, EventArgs.Empty);
		}

		private void valueCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if (ChangedEvent != null)
				ChangedEvent(this, EventArgs.Empty);
		}

		private void valueDurationTextField_TextChanged(object sender, EventArgs e)
		{
			if (ChangedEvent != null)
				ChangedEvent(this, EventArgs.Empty);
		}

		/// <summary>
		/// Shows each field with its type, using ToStringWithType, instead of the combo box's
		/// default text.
		/// </summary>
		private void fieldComboBox_Format(object sender, ListControlConvertEventArgs e)
		{
			if (e.ListItem is CustomField)
			{
				CustomField cf = (CustomField)e.ListItem;
				e.Value = cf.ToStringWithType();
			}
		}
		
	}
}
