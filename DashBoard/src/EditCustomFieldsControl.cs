/*
 * Edits one field of a task. The field list holds the given properties minus those in
 * RemovedProperties, always keeping the field already picked. Picking a field runs OnFieldChanged,
 * which shows one of four editors stacked at the same spot and loads the task's current value into
 * it through the Value setter. Initialize must run first, since FillFields and OnFieldChanged read
 * the properties, plan and task it stores. The updating flag is shared by FillFields,
 * OnFieldChanged and the Value setter: refilling the list and loading values raise no events,
 * while the user's picks and edits, and setting Property, do.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace DashBoard
{
    /// <summary>
    /// One row of the task dialog's field pages: a field picked from a list and an editor for its
    /// value fitting the field's type. Fields already shown in other rows (RemovedProperties) are
    /// left out of the list. A changed field is locked so it cannot be swapped for another.
    /// </summary>
    public class EditCustomFieldsControl : UserControl
    {
        /// <summary>
        /// Holds FieldItem entries, so the selected item carries both the property and the name
        /// shown for it.
        /// </summary>
        private ComboBox fieldComboBox = new ComboBox();
        private TextBox valueTextBox = new TextBox();
        private CheckBox valueCheckBox = new CheckBox();
        private DateTimePicker valueDateTimePicker = new DateTimePicker();
        private ComboBox valueComboBox = new ComboBox();
        private Button removeButton = new Button();
        /// <summary>
        /// Every field this row may offer; removedProperties holds those shown in other rows, which
        /// are left out of the list.
        /// </summary>
        private List<PropertyInfo> properties = new List<PropertyInfo>();
        private List<PropertyInfo> removedProperties = new List<PropertyInfo>();
        private DataManagerProject DMP;
        private DMPTask task;
        /// <summary>
        /// While true, selection and editor changes raise neither FieldChangedEvent nor
        /// ChangedEvent.
        /// </summary>
        private bool updating;

        public event EventHandler FieldChangedEvent;
        public event EventHandler ChangedEvent;
        public event EventHandler RemoveEvent;

        /// <summary>
        /// ToString returns Name, so the combo box shows the display name rather than the type
        /// name.
        /// </summary>
        private class FieldItem
        {
            public PropertyInfo Property;
            public string Name;
            public override string ToString() { return Name; }
        }

        public EditCustomFieldsControl()
        {
            // One row high; each value editor below gets the same place and width, and only the
            // one fitting the field is made visible.
            Height = 27;
            fieldComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            fieldComboBox.Location = new Point(3, 3);
            fieldComboBox.Width = 180;
            // This also fires when FillFields clears and refills the list, which is why FillFields
            // runs with updating set.
            fieldComboBox.SelectedIndexChanged += delegate { OnFieldChanged(); };
            foreach (Control editor in new Control[] { valueTextBox, valueCheckBox, valueDateTimePicker, valueComboBox })
            {
                editor.Location = new Point(189, 3);
                editor.Width = 180;
                editor.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
                editor.Visible = false;
                Controls.Add(editor);
            }
            valueDateTimePicker.ShowCheckBox = true;
            valueDateTimePicker.Format = DateTimePickerFormat.Short;
            valueComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            valueTextBox.TextChanged += delegate { OnValueChanged(); };
            valueCheckBox.CheckedChanged += delegate { OnValueChanged(); };
            valueDateTimePicker.ValueChanged += delegate { OnValueChanged(); };
            valueComboBox.SelectedIndexChanged += delegate { OnValueChanged(); };
            removeButton.Text = "X";
            removeButton.Size = new Size(22, 21);
            removeButton.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            // Placed from the width at construction and anchored right, so it follows the right
            // edge when the row is resized.
            removeButton.Location = new Point(Width - 25, 3);
            removeButton.Click += delegate { if (RemoveEvent != null) RemoveEvent(this, EventArgs.Empty); };
            Controls.Add(fieldComboBox);
            Controls.Add(removeButton);
        }

        public void Initialize(List<PropertyInfo> properties, DataManagerProject DMP, DMPTask task)
        {
            // A null list becomes empty, so FillFields and the Property setter can loop over it
            // without a null check.
            this.properties = properties ?? new List<PropertyInfo>();
            this.DMP = DMP;
            this.task = task;
            FillFields();
        }

        public List<PropertyInfo> RemovedProperties
        {
            set
            {
                // Setting the list refills the field combo at once; a null list means nothing is
                // excluded.
                removedProperties = value ?? new List<PropertyInfo>();
                FillFields();
            }
        }

        private void FillFields()
        {
            // Read before Clear, because clearing the items drops the selection.
            PropertyInfo selected = Property;
            updating = true;
            fieldComboBox.Items.Clear();
            foreach (PropertyInfo property in properties)
            {
                // The picked field stays listed even when it is in removedProperties, as happens
                // when the owner passes every row's field, this row's included.
                if (property != selected && removedProperties.Contains(property))
                    continue;
                // Falls back to the property's own name when no display name is returned.
                string name = CommonFunctions.GetDisplayName(DMP, task, property.Name) ?? property.Name;
                int index = fieldComboBox.Items.Add(new FieldItem { Property = property, Name = name });
                // Reselects the field; with updating set, OnFieldChanged reloads the editor but
                // raises no FieldChangedEvent. If the field is no longer in properties, the list
                // ends with nothing selected and Property becomes null.
                if (property == selected)
                    fieldComboBox.SelectedIndex = index;
            }
            updating = false;
        }

        public PropertyInfo Property
        {
            get
            {
                FieldItem item = fieldComboBox.SelectedItem as FieldItem;
                return item != null ? item.Property : null;
            }
            set
            {
                // Selects the item already listed for this property, if there is one.
                for (int i = 0; i < fieldComboBox.Items.Count; i++)
                    if (((FieldItem)fieldComboBox.Items[i]).Property == value)
                    {
                        fieldComboBox.SelectedIndex = i;
                        return;
                    }
                // A property missing from the list because another row shows it is added at the
                // end and selected; null or a property outside properties leaves the selection
                // unchanged.
                if (value != null && properties.Contains(value))
                {
                    fieldComboBox.SelectedIndex = fieldComboBox.Items.Add(new FieldItem { Property = value, Name = CommonFunctions.GetDisplayName(DMP, task, value.Name) ?? value.Name });
                }
            }
        }

        public string PropertyName
        {
            get
            {
                FieldItem item = fieldComboBox.SelectedItem as FieldItem;
                return item != null ? item.Name : null;
            }
        }

        private Type FieldType
        {
            get { return Property != null ? Property.PropertyType : null; }
        }

        /// <summary>
        /// The value in the field's own type; text for types the model converts itself.
        /// </summary>
        public object Value
        {
            get
            {
                // Checked in this order: bool, date, a shown value list, duration, number, then
                // plain text. For an int field the text "3.6" gives 4 and "abc" gives null.
                Type type = FieldType;
                if (type == null)
                    return null;
                if (type == typeof(bool))
                    return valueCheckBox.Checked;
                if (type == typeof(DMPDateTime))
                {
                    DMPDateTime date = new DMPDateTime(valueDateTimePicker.Value, DMP);
                    // An unticked picker gives a date marked invalid rather than the date it
                    // shows.
                    if (!valueDateTimePicker.Checked)
                        date.SetInvalidDate();
                    return date;
                }
                // Tested before the duration and number cases, so a field with a value list
                // returns the list item itself.
                if (valueComboBox.Visible)
                    return valueComboBox.SelectedItem;
                if (type == typeof(DMPDuration))
                    return DMPDuration.FromStringNullOnInvalid(valueTextBox.Text, DMP);
                if (type == typeof(double) || type == typeof(int))
                {
                    double number;
                    if (!double.TryParse(valueTextBox.Text, out number))
                        return null;
                    // Math.Round rounds halves to even by default, so "2.5" gives 2 and "3.5"
                    // gives 4.
                    return type == typeof(int) ? (object)(int)Math.Round(number) : number;
                }
                return valueTextBox.Text;
            }
            set
            {
                // The caller's updating state is restored afterwards, so a call from FillFields or
                // OnFieldChanged does not clear their flag early.
                bool wasUpdating = updating;
                updating = true;
                // Chooses the editor by the value's runtime type, and for lists by
                // valueComboBox.Visible, so OnFieldChanged must set visibility before it assigns a
                // value.
                if (value is bool)
                    valueCheckBox.Checked = (bool)value;
                else if (value is DMPDateTime)
                {
                    // An invalid date unticks the picker and leaves the date it shows unchanged.
                    valueDateTimePicker.Checked = ((DMPDateTime)value).isValid;
                    if (((DMPDateTime)value).isValid)
                        valueDateTimePicker.Value = ((DMPDateTime)value).Date;
                }
                else if (valueComboBox.Visible)
                    valueComboBox.SelectedItem = value;
                else
                    valueTextBox.Text = value == null ? string.Empty : value.ToString();
                updating = wasUpdating;
            }
        }

        public void LockField()
        {
            // Only the field choice is locked; the value editors stay editable.
            fieldComboBox.Enabled = false;
        }

        public void UnLockField()
        {
            fieldComboBox.Enabled = true;
        }

        /// <summary>
        /// Shows the editor for the field's type: a check box, a date picker, a list of the
        /// custom field's values or of an enumeration's values, or a text box.
        /// </summary>
        private void OnFieldChanged()
        {
            // Looks up a value list, shows the matching editor, then loads the task's value into
            // it.
            Type type = FieldType;
            List<object> values = null;
            // The plan's value list for the custom field comes first; a public static Values array
            // on the field's type is used only when the plan gives none or an empty list.
            if (Property != null && DMP != null)
                values = DMP.GetCustomTaskFieldValueList(Property.Name);
            if ((values == null || values.Count == 0) && type != null)
            {
                FieldInfo listField = type.GetField("Values", BindingFlags.Public | BindingFlags.Static);
                if (listField != null && listField.GetValue(null) is Array)
                    values = new List<object>((object[])listField.GetValue(null));
            }
            bool wasUpdating = updating;
            updating = true;
            valueCheckBox.Visible = type == typeof(bool);
            valueDateTimePicker.Visible = type == typeof(DMPDateTime);
            // The list editor is used only for fields that are neither bool nor date and have at
            // least one listed value.
            valueComboBox.Visible = !valueCheckBox.Visible && !valueDateTimePicker.Visible && values != null && values.Count > 0;
            // With no field picked, every editor is hidden.
            valueTextBox.Visible = type != null && !valueCheckBox.Visible && !valueDateTimePicker.Visible && !valueComboBox.Visible;
            if (valueComboBox.Visible)
            {
                valueComboBox.Items.Clear();
                valueComboBox.Items.AddRange(values.ToArray());
            }
            // Runs after the visibility is set, because the Value setter reads
            // valueComboBox.Visible to choose the editor.
            if (Property != null && task != null)
                Value = Property.GetValue(task, null);
            updating = wasUpdating;
            // No event while FillFields or a caller has updating set, or when no field is picked.
            if (!updating && FieldChangedEvent != null && Property != null)
                FieldChangedEvent(this, EventArgs.Empty);
        }

        private void OnValueChanged()
        {
            // Editor changes made while loading a value are ignored here because of the updating
            // guard.
            if (!updating && ChangedEvent != null && Property != null)
                ChangedEvent(this, EventArgs.Empty);
        }
    }
}
