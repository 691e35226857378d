using System;
using System.Collections.Generic;
using System.Text;

namespace DashBoard
{
    /// <summary>
    /// A list shown and packed as one line, its items joined by Separator ("A,B,C"). Items that are
    /// IServerPackUnpack are packed with their own PackString.
    /// </summary>
    [Serializable]
    public class SeparatorList<T> : List<T>, IServerPackUnpack
    {
        private string separator = ",";

        public SeparatorList()
            : base()
        { }

        public SeparatorList(IEnumerable<T> collection)
            : base(collection)
        { }

        public string Separator
        {
            get { return separator; }
            set { separator = value; }
        }

        public override string ToString()
        {
            StringBuilder result = new StringBuilder();
            foreach (T item in this)
            {
                if (result.Length > 0)
                    result.Append(separator);
                result.Append(item == null ? string.Empty : item.ToString());
            }
            return result.ToString();
        }

        public virtual string PackString()
        {
            StringBuilder result = new StringBuilder();
            bool first = true;
            foreach (T item in this)
            {
                if (!first)
                    result.Append(separator);
                first = false;
                if (item is IServerPackUnpack)
                    result.Append(((IServerPackUnpack)item).PackString());
                else if (item != null)
                    result.Append(item.ToString());
            }
            return result.ToString();
        }

        /// <summary>
        /// Reads back what PackString wrote: each entry is unpacked into a new item, or converted
        /// from its text for plain types (int, string ...).
        /// </summary>
        public virtual void UnpackString(string source, object OptionalSource)
        {
            Clear();
            if (string.IsNullOrEmpty(source)) return;
            foreach (string entry in source.Split(new string[] { separator }, StringSplitOptions.RemoveEmptyEntries))
            {
                object item = CommonFunctions.String2Object(entry.Trim(), typeof(T), OptionalSource);
                if (item != null)
                    Add((T)item);
            }
        }
    }
}
