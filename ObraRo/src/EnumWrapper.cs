using System;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel;

//$$ How to use an enumerated type as a key in a Dictionary http://msdn2.microsoft.com/en-gb/library/aa664406.aspx

namespace ObraRo
{
    /// <summary>
    /// Wraps an enum value so that ToString gives its Description text when one exists.
    /// </summary>
    public class EnumWrapper<T>
    {
        /// <summary>
        /// A static field in a generic class exists once per T, so each enum type has its own
        /// cache.
        /// </summary>
        private static List<EnumWrapper<T>> Enums;

        public T obj; // The enumerated object
        
        /// <summary>
        /// Matches the display text (the Description if present), not the member name. The match is
        /// case-sensitive and untrimmed. Returns a fresh wrapper, or null when nothing matches.
        /// </summary>
        public static EnumWrapper<T> ParseFromString (string s)
        {
            foreach (EnumWrapper<T> Enum in GetEnums ())
            {
                if(Enum.ToString () == s)
                    return new EnumWrapper<T>(Enum.obj); 
            }
            return null;
        }

        /// <summary>
        /// Each entry is trimmed. Unmatched entries are skipped, and duplicates produce duplicate
        /// wrappers. A null array throws.
        /// </summary>
        public static List<EnumWrapper<T>> ParseFromStrings (string [] list)
        {
            List<EnumWrapper<T>> l = new List<EnumWrapper<T>>();
            foreach (string s in list)
            {
                foreach (EnumWrapper<T> Enum in GetEnums())
                {
                    if (Enum.ToString() == s.Trim())
                        l.Add(new EnumWrapper<T>(Enum.obj));
                }
            }
            return l;
        }
        /// <summary>
        /// Returns a list of the enumerated types.
        /// </summary>
        public static List<EnumWrapper<T>> GetEnums()
        {
            // This has to be cached as it if caused problems otherwise... Odd.
            if (Enums == null)
            {
                Enums = new List<EnumWrapper<T>>();
                // GetValues throws if T is not an enum type.
                foreach (T obj in Enum.GetValues(typeof(T)))
                {
                    Enums.Add (new EnumWrapper<T>(obj));
                }
            }
            // The shared cached list is returned, so changes made by callers alter it for
            // everyone.
            return Enums;
        }

        public static List<string> GetEnumsAsStringList()
        {
            List<EnumWrapper<T>> enums = GetEnums();
            List<string> returnValue = new List<string>(enums.Count);
            foreach (EnumWrapper<T> item in enums)
            {
                returnValue.Add(item.ToString());
            }
            return returnValue;

        }
        public EnumWrapper(T obj)
        {
            this.obj = obj;
        }

        /// <summary>
        /// Overrides the ToString() method. If there is a Description attribute attached to the enumerated object
        /// this method will return the text in the Description attribute.
        /// </summary>
        public override string ToString()
        {
            // obj must be a single named member. Otherwise obj.ToString() is not a field name and
            // fi is null.
            FieldInfo fi = obj.GetType().GetField(obj.ToString());
            DescriptionAttribute[] attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attributes.Length > 0) return attributes[0].Description;
            else return obj.ToString();
        }
        
        /// <summary>
        /// This class overrides equals to compare two instances of EnumWrapper<> This has to be done as equals is the
        /// primary method used by the List<>
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if(obj is EnumWrapper<T>)
            {
                EnumWrapper<T> c = (EnumWrapper<T>)obj;
                if (this.obj.GetType() == c.obj.GetType())
                {
                    // Wrappers holding the same type compare by the hash of the underlying value,
                    // so members sharing a value are equal.
                    return this.obj.GetHashCode() == c.obj.GetHashCode();
                }
            }
            // Anything else falls back to reference equality.
            return base.Equals(obj);
        }

        /// <summary>
        /// Hashes the wrapped value so that equal wrappers share a hash code.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            return obj.GetHashCode();
        }
    }
}
