// Stand-in for NGenerics (NGenerics.DataStructures.HashList<TKey, TValue>): a multi-valued map,
// where adding under a key that is already present appends to that key's list of values.
using System.Collections.Generic;

namespace NGenerics.DataStructures
{
    public class HashList<TKey, TValue>
    {
        private readonly Dictionary<TKey, List<TValue>> items = new Dictionary<TKey, List<TValue>>();

        public void Add(TKey key, TValue value)
        {
            List<TValue> values;
            if (!items.TryGetValue(key, out values))
            {
                values = new List<TValue>();
                items.Add(key, values);
            }
            values.Add(value);
        }

        public bool ContainsKey(TKey key)
        {
            return items.ContainsKey(key);
        }

        public void Clear()
        {
            items.Clear();
        }
    }
}
