/*
 * Wraps a Dictionary so that every read, write, removal and value snapshot locks one shared
 * object, letting several threads use it at once.
 */
using System.Collections.Generic;
using System.Linq;

namespace BrareNex.Collections
{
    public class SafeDictionary<TKey, TValue>
    {
        private readonly object Padlock = new object();
        private readonly Dictionary<TKey, TValue> Dictionary = new Dictionary<TKey, TValue>();

        public TValue this[TKey key]
        {
            get
            {
                lock (Padlock)
                {
                    // Throws KeyNotFoundException when the key is absent; TryGetValue avoids that.
                    return Dictionary[key];
                }
    
            }
            set
            {
                lock (Padlock)
                {
                    // Adds the key, or overwrites its existing value.
                    Dictionary[key] = value;
                }
            }
        }

        public bool TryGetValue(TKey key,out TValue value)
        {
            lock (Padlock)
                return Dictionary.TryGetValue(key, out value);
        }

        public List<TValue> GetValuesList()
        {
            lock (Padlock)
                return Dictionary.Values.ToList();

        }
        public void Remove(TKey key)
        {
            lock (Padlock)
                Dictionary.Remove(key);
        }
        public void RemoveSafe(TKey key)
        {
            lock (Padlock)
            {
                if (Dictionary.ContainsKey(key))
                    Dictionary.Remove(key);
            }
        }

    }
}
