using System;
using System.Globalization;

namespace DashBoard
{
	/// <summary>
	/// A date of the plan that may be unset ("NA"). An unset date holds DateTime.MinValue and
	/// isValid false. UserScheduledDate, when the plan gives one (a manually scheduled task's start
	/// or finish typed as text), is shown instead of an unset date. ToString follows the project's date
	/// format settings.
	/// </summary>
	[Serializable]
	public class DMPDateTime : IServerPackUnpack, IComparable
	{
		private const string NotAvailable = "NA";

		[NonSerialized]
		private DataManagerProject dmp;

		private DateTime date = DateTime.MinValue;

		/// <summary>
		/// Set by the Date setter from IsValid; callers may clear it to unset the date.
		/// </summary>
		public bool isValid = false;

		public DMPDateTime()
		{
		}

		public DMPDateTime(DateTime date)
		{
			Date = date;
		}

		public DMPDateTime(DMPDateTime copy)
		{
			if (copy != null)
			{
				this.date = copy.date;
				this.isValid = copy.isValid;
				this.UserScheduledDate = copy.UserScheduledDate;
				this.dmp = copy.dmp;
			}
		}

		public DMPDateTime(DateTime date, DataManagerProject DMP) : this(date)
		{
			this.dmp = DMP;
		}

		public DMPDateTime(DateTime date, string text, DataManagerProject DMP) : this(date, DMP)
		{
			this.UserScheduledDate = text;
		}

		/// <summary>
		/// The text a manually scheduled task has in place of this date, if any.
		/// </summary>
		public string UserScheduledDate;

		/// <summary>
		/// A new unset date on each read, since holders change their copy's DMP and Date.
		/// </summary>
		public static DMPDateTime InvalidDate
		{
			get { return new DMPDateTime(); }
		}

		public static bool IsValid(DateTime date)
		{
			return date != DateTime.MinValue && date != DateTime.MaxValue;
		}

		public static bool IsValid(DMPDateTime date)
		{
			return date != null && date.isValid && IsValid(date.Date);
		}

		public DateTime Date
		{
			get { return date; }
			set
			{
				date = value;
				isValid = IsValid(value);
			}
		}

		public DataManagerProject DMP
		{
			get { return dmp; }
			set { dmp = value; }
		}

		public void SetInvalidDate()
		{
			date = DateTime.MinValue;
			isValid = false;
		}

		public override string ToString()
		{
			if (!isValid)
			{
				return string.IsNullOrEmpty(UserScheduledDate) ? NotAvailable : UserScheduledDate;
			}
			ProjectSettings settings = dmp != null ? dmp.ProjectSettings : null;
			if (settings != null)
			{
				if (settings.UseCustomDateFormat && settings.CustomDateFormat.Length > 0)
				{
					try
					{
						return date.ToString(settings.CustomDateFormat);
					}
					catch (FormatException)
					{
					}
				}
				else if (settings.UseLongDateFormat)
				{
					return date.ToLongDateString();
				}
			}
			return date.ToShortDateString();
		}

		/// <summary>
		/// Unset dates are equal to each other and hold MinValue, so they sort first.
		/// </summary>
		public int CompareTo(DMPDateTime other)
		{
			if (other == null) return 1;
			if (!isValid && !other.isValid) return 0;
			return date.CompareTo(other.date);
		}

		public int CompareTo(object obj)
		{
			if (obj == null) return 1;
			if (obj is DMPDateTime) return CompareTo((DMPDateTime)obj);
			if (obj is DateTime) return date.CompareTo((DateTime)obj);
			return 0;
		}

		public override bool Equals(object obj)
		{
			DMPDateTime other = obj as DMPDateTime;
			return other != null && CompareTo(other) == 0 && isValid == other.isValid;
		}

		public override int GetHashCode()
		{
			return isValid ? date.GetHashCode() : 0;
		}

		/// <summary>
		/// Sortable invariant text ("2009-01-05T08:00:00"), or "NA" for an unset date.
		/// </summary>
		public string PackString()
		{
			if (!isValid) return NotAvailable;
			return date.ToString("s", CultureInfo.InvariantCulture);
		}

		public void UnpackString(string source, object OptionalSource)
		{
			if (OptionalSource is DataManagerProject)
			{
				dmp = (DataManagerProject)OptionalSource;
			}
			DateTime parsed;
			if (source != null && source != NotAvailable &&
				DateTime.TryParse(source, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsed))
			{
				Date = parsed;
			}
			else
			{
				SetInvalidDate();
			}
		}
	}
}
