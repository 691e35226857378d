// Stand-in for the Dundas chart control (renderer not available here): the common base of the
// chart's parts. Each part keeps the values set on it by name, so a data point can fall back to
// its series, a change repaints the chart, and the serializer can save and restore every part.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Dundas.Charting.WinControl
{
    public abstract class ChartElement
    {
        internal Dictionary<string, object> values = new Dictionary<string, object>();
        internal ChartElement owner;

        internal virtual Chart Chart { get { return owner != null ? owner.Chart : null; } }

        /// <summary>Where a value not set here is looked up (a data point's series).</summary>
        internal virtual ChartElement InheritFrom { get { return null; } }

        /// <summary>Fixed sub-parts, in a stable order, for the serializer.</summary>
        internal virtual ChartElement[] Parts { get { return new ChartElement[0]; } }

        /// <summary>Collections of sub-parts, in a stable order, for the serializer.</summary>
        internal virtual IElementList[] Lists { get { return new IElementList[0]; } }

        internal virtual string KeyName { get { return null; } }

        internal bool IsSet(string name)
        {
            return values.ContainsKey(name) || (InheritFrom != null && InheritFrom.IsSet(name));
        }

        internal T Get<T>(string name, T defaultValue)
        {
            object v;
            if (values.TryGetValue(name, out v)) return (T)v;
            if (InheritFrom != null) return InheritFrom.Get(name, defaultValue);
            return defaultValue;
        }

        internal void Set(string name, object value)
        {
            object old;
            if (values.TryGetValue(name, out old) && Equals(old, value)) return;
            values[name] = value;
            Changed();
        }

        internal void Changed()
        {
            Chart c = Chart;
            if (c != null) c.ElementChanged();
        }

        /// <summary>Extra state that is not a named value (point values), for the serializer.</summary>
        internal virtual object SaveData() { return null; }
        internal virtual void LoadData(object data) { }
    }

    internal interface IElementList
    {
        int Count { get; }
        ChartElement ItemAt(int index);
        ChartElement AddNew();
        void ClearAll();
    }

    /// <summary>A collection of chart parts that can also be indexed by name.</summary>
    public class ChartElementCollection<T> : Collection<T>, IElementList where T : ChartElement, new()
    {
        internal ChartElement owner;

        internal ChartElementCollection(ChartElement owner)
        {
            this.owner = owner;
        }

        public T this[string name]
        {
            get
            {
                int i = GetIndex(name);
                if (i < 0) throw new ArgumentException("No chart element named '" + name + "'.");
                return this[i];
            }
        }

        public int GetIndex(string name)
        {
            for (int i = 0; i < Count; i++)
                if (this[i].KeyName == name) return i;
            return -1;
        }

        protected override void InsertItem(int index, T item)
        {
            item.owner = owner;
            base.InsertItem(index, item);
            if (owner != null) owner.Changed();
        }

        protected override void SetItem(int index, T item)
        {
            item.owner = owner;
            base.SetItem(index, item);
            if (owner != null) owner.Changed();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            if (owner != null) owner.Changed();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            if (owner != null) owner.Changed();
        }

        ChartElement IElementList.ItemAt(int index) { return this[index]; }
        ChartElement IElementList.AddNew() { T item = new T(); Add(item); return item; }
        void IElementList.ClearAll() { Clear(); }
    }
}
