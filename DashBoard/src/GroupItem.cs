/*
 * Holds one grouping setting: which property of FieldType to group by, its sort direction, and how
 * the group is drawn (font, text color, hatch brush) along with its value interval. Assigning
 * SortColumn or Field builds a CustomField for that property and replaces Interval with a fresh
 * one from GroupInterval.CreateInterval. Store appends the type name to an ArrayList, then
 * tag/value entries, then ENDLIST. Restore reads those entries from a given index and returns the
 * index just past ENDLIST. FieldType must be set before a column name has any effect.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using ObraRo;
using LiveProjectClassLibrary;

namespace DashBoard
{
	public class GroupItem
	{
		#region Stored Members
		private string sortColumn = string.Empty;
		public ListSortDirection SortDirection;
		public Font Font;
		public Color TextColor = Color.Black;
		public BrushStyleItem BrushStyle = new BrushStyleItem(HatchStyle.Percent50, Color.Yellow);
        public GroupInterval Interval = new GroupInterval();
		#endregion

		#region Not Stored Members
        private CustomField field;
        public Type FieldType;
		#endregion

		public string SortColumn
		{
			get
			{
				return sortColumn;
			}
			set
			{                
				// When FieldType is null the new name is dropped and sortColumn keeps its old
				// value; otherwise any earlier Interval settings are discarded.
				if (sortColumn != value)
				{
                    if (FieldType != null) {
                        sortColumn = value;
                        field = new CustomField(FieldType, FieldType.GetProperty(sortColumn), null);
                        Interval = GroupInterval.CreateInterval(field);
                    }
				}
            }
		}

        public CustomField Field
        {
            get
            {
                // The field is built lazily through the Field setter, which also replaces
                // Interval.
                if (field == null && FieldType != null && !string.IsNullOrEmpty(sortColumn)) {
                    Field = new CustomField(FieldType, FieldType.GetProperty(sortColumn), null);
                }
                return field;
            }
            set {
                // Null is ignored, and sortColumn is kept equal to the property's name.
                if (field != value && value != null) {
                    field = value;
                    sortColumn = field.Property.Name;
                    Interval = GroupInterval.CreateInterval(field);
                }
            }
        }

        public bool IntervalSupported {
            get { return Interval != null && Interval.IntervalSupported; }
        }

        public GroupItem(Type fieldType)
		{
            FieldType = fieldType;
		}

        public GroupItem(GroupItem copy)
        {
            // FieldType is copied first so the SortColumn setter can build the field; that setter
            // creates a new Interval, which the clone below then overwrites.
            FieldType = copy.FieldType;
            SortColumn = (string)(copy.SortColumn.Clone());
            SortDirection = copy.SortDirection;
            if (copy.Font != null) {
                Font = (Font)(copy.Font.Clone());
            }
            TextColor = copy.TextColor;
            BrushStyle = new BrushStyleItem(copy.BrushStyle);
			Interval = (GroupInterval)(copy.Interval.Clone());
        }

        public override string ToString()
        {
            if (Field == null)
            {
                return SortColumn;
            } else {
                return Field.ToString();
            }
        }

        /// <summary>
        /// Store never writes INTERVALENABLED, but Restore still skips one value after it; ENDLIST
        /// is the terminator that ends Restore's loop.
        /// </summary>
        enum StoreEnumerations {SORTCOLUMN, SORTDIRECTION, FONT, BRUSHSTYLE, INTERVALENABLED, INTERVAL, TEXTCOLOR, ENDLIST=1000};

        public virtual void Store(System.Collections.ArrayList AL)
        {
            AL.Add(this.GetType().ToString());
			AL.Add(StoreEnumerations.SORTCOLUMN);
			AL.Add(SortColumn);
			AL.Add(StoreEnumerations.SORTDIRECTION);
			AL.Add(SortDirection);
			// With no Font the FONT entries are left out, and Restore keeps the current Font.
			if (Font != null)
			{
				AL.Add(StoreEnumerations.FONT);
                AL.Add(Font.FontFamily.Name);
				AL.Add(Font.SizeInPoints);
				AL.Add(Font.Style);
			}
			AL.Add(StoreEnumerations.TEXTCOLOR);
			// A color without a known name has a hex ARGB string as its Name, such as "ff102030",
			// which Restore parses back with FromArgb.
			AL.Add(TextColor.Name);
			AL.Add(StoreEnumerations.BRUSHSTYLE);
			BrushStyle.StoreBrushStyleItem(AL);
			AL.Add(StoreEnumerations.INTERVAL);
            Interval.Store(AL);
            AL.Add(StoreEnumerations.ENDLIST);
        }

        public virtual int Restore(System.Collections.ArrayList AL, int index)
        {
            string s;
            int i = index;

            s = AL[i++].ToString();
            // On a type-name mismatch the original index is returned, so the caller sees that
            // nothing was consumed.
            if (s != this.GetType().ToString()) return index;

            for (; ; )
            {
				// An unrecognized tag consumes no value; the loop ends only on ENDLIST.
				switch((StoreEnumerations)AL[i++])
				{
					case StoreEnumerations.SORTCOLUMN:
						// Store writes SORTCOLUMN before INTERVAL, so the fresh Interval this
						// setter creates is then filled by the INTERVAL entry.
						SortColumn=(string)AL[i++];
						break;
					case StoreEnumerations.SORTDIRECTION:
						SortDirection=(ListSortDirection)AL[i++];
						break;
					case StoreEnumerations.FONT:
						string fontFamilyName=(string)AL[i++];
						float fontSize=(float)AL[i++];
						FontStyle fontStyle=(FontStyle)AL[i++];
						Font=new Font(fontFamilyName, fontSize, fontStyle);
						break;
					case StoreEnumerations.TEXTCOLOR:
						string colorName=(string)AL[i++];
						int argb;
						TextColor=Color.FromName(colorName);
						if (!TextColor.IsKnownColor && int.TryParse(colorName, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out argb))
							TextColor=Color.FromArgb(argb);
						break;
					case StoreEnumerations.BRUSHSTYLE:
						// Nested restores return the index of the next unread entry.
						i=BrushStyle.RestoreBrushStyle(AL, i);
						break;
					case StoreEnumerations.INTERVALENABLED:
						i++;
						break;
					case StoreEnumerations.INTERVAL:
						i = Interval.Restore(AL, i);
                        break;
                    case StoreEnumerations.ENDLIST:
						return i;
					default:
						break;
				}
			}
        }
    }
}
