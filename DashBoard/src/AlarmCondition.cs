/*
 * Holds one test of a field against a value and evaluates it on DMBase items by reading the named
 * property through reflection. EvaluateCondition decides the change comparisons itself and passes
 * the rest to EvaluateValue, which column filters also call directly with a cell value.
 * EvaluateConditions instead reports which fields of a list changed. All comparisons go through
 * ValuesEqual and CompareValues, which treat mixed number types as numbers and otherwise fall back
 * to text. Store and Restore write and read the condition as tagged entries in a flat ArrayList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace DashBoard
{
    /// <summary>
    /// One condition of an alarm, colour rule, field or edit rule, or column filter: a field (a
    /// property name), a comparison and a value. A condition without a field tests a value given
    /// to it, as the column filters do with a cell's value.
    /// </summary>
    [Serializable]
    public class AlarmCondition : ICloneable
    {
        /// <summary>
        /// CHANGED, INCREASED and DECREASED are decided in EvaluateCondition from the old and new
        /// item; all other members compare a value against Value.
        /// </summary>
        public enum ComparisonType
        {
            [Description("equals")]
            EQUAL,
            [Description("does not equal")]
            NOT_EQUAL,
            [Description("is greater than")]
            GREATER,
            [Description("is greater than or equal to")]
            GREATER_OR_EQUAL,
            [Description("is less than")]
            LESS,
            [Description("is less than or equal to")]
            LESS_OR_EQUAL,
            [Description("contains")]
            CONTAINS,
            [Description("does not contain")]
            DOES_NOT_CONTAIN,
            [Description("has changed")]
            CHANGED,
            [Description("has increased")]
            INCREASED,
            [Description("has decreased")]
            DECREASED
        }

        /// <summary>
        /// Each tag precedes its value in the stored list; ENDLIST has the fixed value 1000, apart
        /// from the field tags.
        /// </summary>
        private enum StoreEnumerations
        {
            FIELD,
            COMPARISON,
            VALUE,
            ONLYWHENCHANGED,
            ENDLIST = 1000
        }

        /// <summary>
        /// Name of a public property on the type passed to EvaluateCondition; an empty name fails
        /// both validation and evaluation.
        /// </summary>
        public string Field;
        public ComparisonType Comparison = ComparisonType.EQUAL;
        public object Value;
        /// <summary>
        /// When set, a value comparison also needs the field to have changed since oldTask.
        /// </summary>
        public bool OnlyWhenChanged = false;

        public object Clone()
        {
            // Shallow copy: Value is shared with the clone, not duplicated.
            return MemberwiseClone();
        }

        /// <summary>
        /// True when the field of newTask meets the condition; oldTask is its earlier version, or
        /// null when there is none, in which case nothing counts as changed.
        /// </summary>
        public bool EvaluateCondition(Type type, DMBase oldTask, DMBase newTask)
        {
            if (newTask == null || string.IsNullOrEmpty(Field))
                return false;
            // The property is looked up on type, not on newTask's runtime type; a name the type
            // lacks makes the condition false.
            PropertyInfo property = type.GetProperty(Field);
            if (property == null)
                return false;
            object newValue = property.GetValue(newTask, null);
            object oldValue = oldTask != null ? property.GetValue(oldTask, null) : null;
            // With no oldTask nothing counts as changed. An int 3 replaced by a double 3.0 is not
            // a change either, because ValuesEqual compares numbers as doubles.
            bool changed = oldTask != null && !ValuesEqual(oldValue, newValue);

            switch (Comparison)
            {
                case ComparisonType.CHANGED:
                    return changed;
                case ComparisonType.INCREASED:
                    // Old 2, new 5: changed is true and CompareValues(5, 2) is positive, so
                    // INCREASED holds.
                    return changed && CompareValues(newValue, oldValue) > 0;
                case ComparisonType.DECREASED:
                    return changed && CompareValues(newValue, oldValue) < 0;
            }
            // The change comparisons have already returned above, so OnlyWhenChanged affects only
            // value comparisons.
            if (OnlyWhenChanged && !changed)
                return false;
            return EvaluateValue(newValue);
        }

        /// <summary>
        /// Without conditions an alarm fires on a change of any of its fields, and on a new task
        /// (no oldTask); the changed properties are added to changedProperties.
        /// </summary>
        public bool EvaluateConditions(List<CustomField> fields, DMBase oldTask, DMBase newTask, List<PropertyInfo> changedProperties)
        {
            // Depends only on its arguments, not on this condition's Field, Comparison or Value.
            if (fields == null || newTask == null)
                return false;
            bool changed = false;
            foreach (CustomField field in fields)
            {
                // Fields declared on a type that newTask is not an instance of are skipped, so one
                // field list can serve several kinds of item.
                if (field == null || field.Property == null || !field.Property.DeclaringType.IsInstanceOfType(newTask))
                    continue;
                if (oldTask == null || !ValuesEqual(field.Property.GetValue(oldTask, null), field.Property.GetValue(newTask, null)))
                {
                    changed = true;
                    // Each property is added once, even when the caller's list already holds it.
                    if (changedProperties != null && !changedProperties.Contains(field.Property))
                        changedProperties.Add(field.Property);
                }
            }
            return changed;
        }

        /// <summary>
        /// Compares a value with Value. The change comparisons need an earlier value, so they fail.
        /// </summary>
        public bool EvaluateValue(object value)
        {
            switch (Comparison)
            {
                case ComparisonType.EQUAL:
                    return ValuesEqual(value, Value);
                case ComparisonType.NOT_EQUAL:
                    return !ValuesEqual(value, Value);
                case ComparisonType.GREATER:
                    return CompareValues(value, Value) > 0;
                case ComparisonType.GREATER_OR_EQUAL:
                    return CompareValues(value, Value) >= 0;
                case ComparisonType.LESS:
                    return CompareValues(value, Value) < 0;
                case ComparisonType.LESS_OR_EQUAL:
                    return CompareValues(value, Value) <= 0;
                case ComparisonType.CONTAINS:
                    return Contains(value, Value);
                case ComparisonType.DOES_NOT_CONTAIN:
                    return !Contains(value, Value);
            }
            // The change comparisons reach this line and return false.
            return false;
        }

        /// <summary>
        /// A value comparison needs a value; text comparisons need some text.
        /// </summary>
        public bool ValidateCondition()
        {
            if (string.IsNullOrEmpty(Field))
                return false;
            switch (Comparison)
            {
                case ComparisonType.CHANGED:
                case ComparisonType.INCREASED:
                case ComparisonType.DECREASED:
                    return true;
                case ComparisonType.CONTAINS:
                case ComparisonType.DOES_NOT_CONTAIN:
                    // An empty Value would make CONTAINS match every value, since an empty string
                    // is found at index 0, so text comparisons need at least one character.
                    return Value != null && Value.ToString().Length > 0;
            }
            return Value != null;
        }

        private static bool ValuesEqual(object a, object b)
        {
            if (a == null || b == null)
                return (a == null ? string.Empty : a.ToString()) == (b == null ? string.Empty : b.ToString());
            if (a.Equals(b))
                return true;
            if (IsNumber(a) && IsNumber(b))
                return Convert.ToDouble(a) == Convert.ToDouble(b);
            // Otherwise values match by case-insensitive text, so an enum member equals its name
            // given as a string.
            return string.Equals(a.ToString(), b.ToString(), StringComparison.CurrentCultureIgnoreCase);
        }

        private static int CompareValues(object a, object b)
        {
            if (a == null || b == null)
                return a == null ? (b == null ? 0 : -1) : 1;
            if (IsNumber(a) && IsNumber(b))
                return Convert.ToDouble(a).CompareTo(Convert.ToDouble(b));
            // Comparable values of the same type, such as two DateTime values, use their own
            // ordering; other mixed types fall through to text.
            if (a is IComparable && a.GetType() == b.GetType())
                return ((IComparable)a).CompareTo(b);
            // Text order is not numeric order: the string "10" against the int 9 compares "10"
            // with "9" and comes out smaller.
            return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCultureIgnoreCase);
        }

        private static bool Contains(object value, object part)
        {
            string text = value == null ? string.Empty : value.ToString();
            string partText = part == null ? string.Empty : part.ToString();
            return text.IndexOf(partText, StringComparison.CurrentCultureIgnoreCase) >= 0;
        }

        private static bool IsNumber(object value)
        {
            // Only these six types count as numbers; other numeric types such as byte go through
            // the Equals, same-type or text paths.
            return value is int || value is double || value is float || value is decimal || value is long || value is short;
        }

        public override string ToString()
        {
            string comparison = new ObraRo.EnumWrapper<ComparisonType>(Comparison).ToString();
            // Change comparisons have no value, so Value is left out of the text.
            if (Comparison == ComparisonType.CHANGED || Comparison == ComparisonType.INCREASED || Comparison == ComparisonType.DECREASED)
                return string.Format("{0} {1}", Field, comparison);
            return string.Format("{0} {1} {2}", Field, comparison, Value);
        }

        public void Store(ArrayList AL)
        {
            AL.Add(StoreEnumerations.FIELD);
            AL.Add(Field);
            AL.Add(StoreEnumerations.COMPARISON);
            // Comparison is stored as its int value and Value as the object itself.
            AL.Add((int)Comparison);
            AL.Add(StoreEnumerations.VALUE);
            AL.Add(Value);
            AL.Add(StoreEnumerations.ONLYWHENCHANGED);
            AL.Add(OnlyWhenChanged);
            AL.Add(StoreEnumerations.ENDLIST);
        }

        public int Restore(ArrayList AL, int index)
        {
            while (true)
            {
                // Each tag is read and the value after it consumed; the loop ends at ENDLIST and
                // returns the index just past it, where the caller continues. A boxed
                // StoreEnumerations unboxes to int, its underlying type.
                switch ((int)AL[index++])
                {
                    case (int)StoreEnumerations.FIELD:
                        Field = (string)AL[index++];
                        break;
                    case (int)StoreEnumerations.COMPARISON:
                        Comparison = (ComparisonType)(int)AL[index++];
                        break;
                    case (int)StoreEnumerations.VALUE:
                        Value = AL[index++];
                        break;
                    case (int)StoreEnumerations.ONLYWHENCHANGED:
                        OnlyWhenChanged = (bool)AL[index++];
                        break;
                    case (int)StoreEnumerations.ENDLIST:
                        return index;
                }
            }
        }
    }
}
