using System.Collections.Generic;

namespace DashBoard
{
    /// <summary>
    /// A dictionary holding at most Capacity entries; when full, the entry used least recently
    /// makes room. Used to cache computed usage sheet cells.
    /// </summary>
    public class RecentDictionary<TKey, TValue>
    {
        private readonly int capacity;
        private readonly Dictionary<TKey, LinkedListNode<KeyValuePair<TKey, TValue>>> entries = new Dictionary<TKey, LinkedListNode<KeyValuePair<TKey, TValue>>>();
        private readonly LinkedList<KeyValuePair<TKey, TValue>> order = new LinkedList<KeyValuePair<TKey, TValue>>();

        public RecentDictionary()
            : this(1000)
        {
        }

        public RecentDictionary(int capacity)
        {
            this.capacity = capacity > 0 ? capacity : 1;
        }

        public int Count
        {
            get { return entries.Count; }
        }

        public bool Contains(TKey key)
        {
            return entries.ContainsKey(key);
        }

        public TValue this[TKey key]
        {
            get
            {
                LinkedListNode<KeyValuePair<TKey, TValue>> node = entries[key];
                order.Remove(node);
                order.AddFirst(node);
                return node.Value.Value;
            }
            set
            {
                LinkedListNode<KeyValuePair<TKey, TValue>> node;
                if (entries.TryGetValue(key, out node))
                    order.Remove(node);
                else if (entries.Count >= capacity)
                {
                    entries.Remove(order.Last.Value.Key);
                    order.RemoveLast();
                }
                node = new LinkedListNode<KeyValuePair<TKey, TValue>>(new KeyValuePair<TKey, TValue>(key, value));
                order.AddFirst(node);
                entries[key] = node;
            }
        }

        public void Clear()
        {
            entries.Clear();
            order.Clear();
        }
    }

    /// <summary>
    /// A unique ID within one project, usable as a dictionary key across several projects.
    /// </summary>
    public class ProjectIDMapping
    {
        public readonly DataManagerProject DMP;
        public readonly int UniqueID;

        public ProjectIDMapping(DataManagerProject dmp, int uniqueID)
        {
            DMP = dmp;
            UniqueID = uniqueID;
        }

        public override bool Equals(object obj)
        {
            ProjectIDMapping other = obj as ProjectIDMapping;
            return other != null && other.DMP == DMP && other.UniqueID == UniqueID;
        }

        public override int GetHashCode()
        {
            return UniqueID ^ (DMP == null ? 0 : DMP.GetHashCode());
        }
    }
}
