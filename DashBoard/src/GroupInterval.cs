/*
 * Decides how the values of one grouping level fall into groups. CreateInterval picks a subclass
 * from a field's property type and name. Callers then map each value to its group key with
 * GetIntervalStart, test membership with InInterval and label groups with GetIntervalDescriptor.
 * GroupOn, StartAt and Interval are the shared settings. Store and Restore write and read them as
 * a tagged sequence in an ArrayList, and the subclasses put their type name first.
 */
using System;
using System.Collections;
using System.ComponentModel;

using ObraRo;

namespace DashBoard
{
	/// <summary>
	/// How one grouping level puts values into groups. The base groups each value on its own, or,
	/// with GroupOn INTERVAL, numbers into back-to-back intervals Interval wide counted from
	/// StartAt. Subclasses handle dates, durations, percentages, outline numbers and text.
	/// </summary>
	public class GroupInterval : ICloneable
	{
		public enum GroupOnType
		{
			[Description("Each Value")]
			EACH_VALUE,
			[Description("Interval")]
			INTERVAL
		}

		public const string NoValueString = "No Value";

		/// <summary>
		/// The default groups each value on its own; StartAt and Interval only matter once this is
		/// INTERVAL.
		/// </summary>
		protected GroupOnType groupOn = GroupOnType.EACH_VALUE;
		public double StartAt = 0;
		public double Interval = 1;

		public GroupInterval()
		{
		}

		public GroupInterval(GroupInterval copy)
		{
			if (copy != null)
			{
				this.groupOn = copy.groupOn;
				this.StartAt = copy.StartAt;
				this.Interval = copy.Interval;
			}
		}

		/// <summary>
		/// The interval a field's values are grouped by, chosen by the field's type.
		/// </summary>
		public static GroupInterval CreateInterval(CustomField field)
		{
			if (field == null || field.Property == null) return new GroupInterval();
			Type type = field.Property.PropertyType;
			string name = field.Property.Name;
			if (type == typeof(DMPDateTime) || type == typeof(DateTime)) return new GroupIntervalDate();
			if (type == typeof(DMPDuration) || type == typeof(TimeSpan)) return new GroupIntervalDuration();
			// The name test runs before the string test, so a string-typed field whose name ends
			// in OutlineNumber gets the outline grouping.
			if (name.EndsWith("OutlineNumber")) return new GroupIntervalOutlineNumber();
			if (type == typeof(string)) return new GroupIntervalString();
			if (IsNumber(type) || type == typeof(DMPResourceRate))
			{
				if (name.Contains("Percent")) return new GroupIntervalPercent();
				return new GroupIntervalNumber();
			}
			return new GroupInterval();
		}

		private static bool IsNumber(Type type)
		{
			return type == typeof(int) || type == typeof(uint) || type == typeof(long) || type == typeof(short) ||
				type == typeof(double) || type == typeof(float) || type == typeof(decimal);
		}

		public virtual bool StartAtEnabled
		{
			get { return groupOn == GroupOnType.INTERVAL; }
		}

		public virtual bool IntervalEnabled
		{
			get { return groupOn == GroupOnType.INTERVAL; }
		}

		public virtual bool IntervalSupported
		{
			get { return true; }
		}

		public virtual object GetGroupOn() { return new EnumWrapper<GroupOnType>(groupOn); }
		public virtual Array GetGroupOnEnums() { return EnumWrapper<GroupOnType>.GetEnums().ToArray(); }

		/// <summary>
		/// Takes a wrapped value from GetGroupOnEnums or a plain GroupOnType.
		/// </summary>
		public virtual void SetGroupOn(object obj)
		{
			if (obj is EnumWrapper<GroupOnType>)
				groupOn = ((EnumWrapper<GroupOnType>)obj).obj;
			else if (obj is GroupOnType)
				groupOn = (GroupOnType)obj;
		}

		private bool GroupsNumbers(IComparable value)
		{
			// Interval grouping applies only to numeric values with a positive Interval; anything
			// else, including an Interval of zero or less, falls back to grouping each value on
			// its own.
			return groupOn == GroupOnType.INTERVAL && Interval > 0 && value != null && IsNumber(value.GetType());
		}

		/// <summary>
		/// Whether value belongs to the group that starts at start.
		/// </summary>
		public virtual bool InInterval(IComparable start, IComparable value)
		{
			// Null matches only null, so items without a value form a group of their own.
			if (start == null || value == null) return start == null && value == null;
			if (GroupsNumbers(value) && IsNumber(start.GetType()))
			{
				double s = Convert.ToDouble(start);
				double v = Convert.ToDouble(value);
				// The upper bound is exclusive: with StartAt 0 and Interval 10, the group starting
				// at 10 holds values from 10 up to, but not including, 20.
				return v >= s && v < GetIntervalEnd(s);
			}
			return start.CompareTo(value) == 0;
		}

		public virtual string GetIntervalDescriptor(IComparable value)
		{
			if (value == null) return NoValueString;
			if (GroupsNumbers(value))
			{
				double start = Convert.ToDouble(GetIntervalStart(value));
				// Example: with StartAt 0, Interval 10 and value 23, the start is 20 and the label
				// is "20 - <30".
				return start.ToString() + " - <" + GetIntervalEnd(start).ToString();
			}
			string text = value.ToString();
			// Empty text gets the same label as null.
			return text.Length == 0 ? NoValueString : text;
		}

		/// <summary>
		/// The value that starts value's group. Numbers below StartAt start a group of their own.
		/// </summary>
		public virtual IComparable GetIntervalStart(IComparable value)
		{
			if (!GroupsNumbers(value)) return value;
			double v = Convert.ToDouble(value);
			// A value below StartAt is its own start, and GetIntervalEnd ends its group at
			// StartAt: with StartAt 5, value 2 is labelled "2 - <5".
			if (v < StartAt) return v;
			// Example: with StartAt 5, Interval 10 and value 27, floor(22 / 10) = 2, so the start
			// is 5 + 20 = 25.
			return StartAt + Math.Floor((v - StartAt) / Interval) * Interval;
		}

		private double GetIntervalEnd(double start)
		{
			if (start < StartAt) return StartAt;
			return start + Interval;
		}

		public virtual object Clone()
		{
			// A shallow copy is enough because every field here is a value type.
			return MemberwiseClone();
		}

		/// <summary>
		/// Each stored value is preceded by its tag, and ENDLIST marks the end of the block so
		/// Restore knows where to stop.
		/// </summary>
		private enum StoreEnumerations { STARTAT, INTERVAL, ENDLIST = 1000 }

		/// <summary>
		/// Subclasses write their type name first, then this block.
		/// </summary>
		public virtual void Store(ArrayList AL)
		{
			AL.Add(StoreEnumerations.STARTAT);
			AL.Add(StartAt);
			AL.Add(StoreEnumerations.INTERVAL);
			AL.Add(Interval);
			AL.Add(StoreEnumerations.ENDLIST);
		}

		/// <summary>
		/// Reads tag and value pairs starting at index until it reaches ENDLIST, then returns the
		/// index just past it so the caller can keep reading from there.
		/// </summary>
		public virtual int Restore(ArrayList AL, int index)
		{
			int i = index;
			while (true)
			{
				switch ((StoreEnumerations)AL[i++])
				{
					case StoreEnumerations.STARTAT:
						// The cast needs a boxed double, which is what Store adds.
						StartAt = (double)AL[i++];
						break;
					case StoreEnumerations.INTERVAL:
						Interval = (double)AL[i++];
						break;
					case StoreEnumerations.ENDLIST:
						return i;
				}
			}
		}
	}

	/// <summary>
	/// Groups percentages as 0%, 1% - 99% and 100%, as MS Project's complete and incomplete
	/// groups do.
	/// </summary>
	public class GroupIntervalPercent : GroupInterval
	{
		public GroupIntervalPercent()
		{
		}

		public GroupIntervalPercent(GroupIntervalPercent copy) : base(copy)
		{
		}

		/// <summary>
		/// The three group bounds are fixed, so Interval can be neither edited nor used.
		/// </summary>
		public override bool IntervalEnabled { get { return false; } }
		public override bool IntervalSupported { get { return false; } }

		public override IComparable GetIntervalStart(IComparable value)
		{
			double v = value == null ? 0 : Convert.ToDouble(value);
			// Null counts as 0. For example, 0 maps to 0, 45 maps to 1, and 100 or more maps to
			// 100; every value in the middle shares the key 1.0.
			if (v <= 0) return 0.0;
			if (v >= 100) return 100.0;
			return 1.0;
		}

		public override bool InInterval(IComparable start, IComparable value)
		{
			// The comparison is numeric, so a start stored as an int still matches the double
			// keys.
			return start != null && Convert.ToDouble(start) == (double)GetIntervalStart(value);
		}

		public override string GetIntervalDescriptor(IComparable value)
		{
			double start = (double)GetIntervalStart(value);
			if (start == 0) return "0%";
			if (start == 100) return "100%";
			return "1% - 99%";
		}

		public override void Store(ArrayList AL)
		{
			// The type name goes first so that Restore can reject a block written by a different
			// class.
			AL.Add(GetType().ToString());
			base.Store(AL);
		}

		public override int Restore(ArrayList AL, int index)
		{
			int i = index;
			// On a mismatch nothing is consumed, and the original index is returned.
			if (AL[i++].ToString() != GetType().ToString())
				return index;
			return base.Restore(AL, i);
		}
	}

	/// <summary>
	/// Groups text by each value, or with GroupOn INTERVAL by its first Interval characters
	/// (case ignored).
	/// </summary>
	public class GroupIntervalString : GroupInterval
	{
		public GroupIntervalString()
		{
		}

		public GroupIntervalString(GroupIntervalString copy) : base(copy)
		{
		}

		/// <summary>
		/// StartAt has no meaning for a prefix length, so only Interval can be edited here.
		/// </summary>
		public override bool StartAtEnabled { get { return false; } }

		public override IComparable GetIntervalStart(IComparable value)
		{
			string text = value == null ? string.Empty : value.ToString();
			// In each-value mode, or with an Interval below 1, the key is the full text with its
			// case kept.
			if (groupOn != GroupOnType.INTERVAL || Interval < 1) return text;
			if (text.Length > (int)Interval)
				text = text.Substring(0, (int)Interval);
			// The key is upper-cased so that "apple" and "Apple" share a group. For example, with
			// Interval 3, "Banana" gives the key "BAN"; a fractional Interval such as 2.7 is
			// truncated to 2.
			return text.ToUpperInvariant();
		}

		public override bool InInterval(IComparable start, IComparable value)
		{
			// Matches only when start's text is exactly the key GetIntervalStart makes for value,
			// case included.
			return start != null && start.ToString() == (string)GetIntervalStart(value);
		}

		public override string GetIntervalDescriptor(IComparable value)
		{
			string text = value == null ? string.Empty : value.ToString();
			if (text.Length == 0) return NoValueString;
			if (groupOn == GroupOnType.INTERVAL && Interval >= 1 && text.Length > (int)Interval)
				return text.Substring(0, (int)Interval) + "...";
			return text;
		}

		public override void Store(ArrayList AL)
		{
			AL.Add(GetType().ToString());
			base.Store(AL);
			// The base block does not store groupOn, so it is appended after that block, and
			// Restore reads it back from the same position.
			AL.Add(groupOn);
		}

		public override int Restore(ArrayList AL, int index)
		{
			int i = index;
			if (AL[i++].ToString() != GetType().ToString())
				return index;
			i = base.Restore(AL, i);
			groupOn = (GroupOnType)AL[i++];
			return i;
		}
	}
}
