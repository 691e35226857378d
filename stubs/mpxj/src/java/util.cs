// Stand-in for the java.util types of the Java class library as IKVM exposed them to .NET
// (Date, Calendar, List, ArrayList, LinkedList, Map, HashMap): only what the program, the
// schema classes and this library call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace java.util
{
    /// <summary>
    /// An instant held as milliseconds since 1970-01-01 UTC. The year/month/day constructor and
    /// getters work in local time with Java's offsets (year - 1900, zero-based month).
    /// </summary>
    public class Date : IComparable
    {
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        private readonly long millis;

        public Date() : this((long)(DateTime.UtcNow - Epoch).TotalMilliseconds) { }
        public Date(long millis) { this.millis = millis; }

        /// <summary>Out-of-range parts roll over into the next unit, as in Java.</summary>
        public Date(int year, int month, int date, int hrs, int min, int sec)
            : this(ToMillis(new DateTime(1900 + year, 1, 1).AddMonths(month).AddDays(date - 1).AddHours(hrs).AddMinutes(min).AddSeconds(sec)))
        {
        }

        internal static long ToMillis(DateTime local)
        {
            return (long)Math.Round((DateTime.SpecifyKind(local, DateTimeKind.Local).ToUniversalTime() - Epoch).TotalMilliseconds);
        }

        /// <summary>Local wall-clock time of this instant.</summary>
        internal DateTime ToLocal()
        {
            return DateTime.SpecifyKind(Epoch.AddMilliseconds(millis).ToLocalTime(), DateTimeKind.Unspecified);
        }

        internal static Date FromLocal(DateTime local) { return new Date(ToMillis(local)); }

        public int getYear() { return ToLocal().Year - 1900; }
        public int getMonth() { return ToLocal().Month - 1; }
        public int getDate() { return ToLocal().Day; }
        public int getHours() { return ToLocal().Hour; }
        public int getMinutes() { return ToLocal().Minute; }
        public int getSeconds() { return ToLocal().Second; }

        public bool before(Date when) { return millis < when.millis; }
        public bool after(Date when) { return millis > when.millis; }
        public int compareTo(Date other) { return millis.CompareTo(other.millis); }
        int IComparable.CompareTo(object obj) { return compareTo((Date)obj); }
        public override bool Equals(object o) { Date d = o as Date; return d != null && d.millis == millis; }
        public override int GetHashCode() { return millis.GetHashCode(); }
        public override string ToString() { return ToLocal().ToString("ddd MMM dd HH:mm:ss yyyy", System.Globalization.CultureInfo.InvariantCulture); }
    }

    /// <summary>Holds one instant; used by the schema classes for times of day.</summary>
    public class Calendar
    {
        private Date time = new Date();
        public static Calendar getInstance() { return new Calendar(); }
        public Date getTime() { return time; }
        public void setTime(Date date) { time = date; }
    }

    public interface List : IEnumerable
    {
        int size();
        object get(int index);
        bool add(object o);
        object set(int index, object o);
        object remove(int index);
        bool remove(object o);
        object[] toArray();
    }

    public interface Map
    {
        object get(object key);
        object put(object key, object value);
    }

    /// <summary>Shared body of the list classes, over a .NET list.</summary>
    public abstract class AbstractList : List
    {
        private readonly List<object> items = new List<object>();

        public int size() { return items.Count; }
        public object get(int index) { return items[index]; }
        public bool add(object o) { items.Add(o); return true; }
        public void add(int index, object o) { items.Insert(index, o); }
        public object set(int index, object o) { object old = items[index]; items[index] = o; return old; }
        public object remove(int index) { object old = items[index]; items.RemoveAt(index); return old; }
        public bool remove(object o) { int i = indexOf(o); if (i < 0) return false; items.RemoveAt(i); return true; }
        public int indexOf(object o) { return items.FindIndex(x => Equals(x, o)); }
        public void clear() { items.Clear(); }
        public object[] toArray() { return items.ToArray(); }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class ArrayList : AbstractList { }

    public class LinkedList : AbstractList { }

    public class HashMap : Map
    {
        private readonly Dictionary<object, object> items = new Dictionary<object, object>();

        public object get(object key) { object v; return key != null && items.TryGetValue(key, out v) ? v : null; }
        public object put(object key, object value) { object old = get(key); items[key] = value; return old; }
    }
}
