/*
 * Wraps a Dictionary so that every member takes one shared lock, and calls from different threads
 * run one at a time. Each lock covers only a single call, so a ContainsKey followed by an indexer
 * read is two steps that another thread can come between.
 */
using System;
using System.Collections.Generic;


namespace Launcher
{
    public class ConcurrentDictionary<TKey, TValue>
    {
        private Dictionary<TKey, TValue> _dict;
        /// <summary>
        /// Private and readonly, so only this class can lock on it.
        /// </summary>
        private readonly object _syncLock = new object();

        public ConcurrentDictionary()
        {
            _dict = new Dictionary<TKey, TValue>();
        }
        public TValue this[TKey key]
        {
            get
            {
                lock (_syncLock)
                {
                    // A missing key throws KeyNotFoundException from inside the lock, and the lock
                    // is still released as the exception leaves.
                    return _dict[key];
                }
            }
            set
            {
                lock (_syncLock)
                {
                    _dict[key] = value;
                }
            }
        }

        public int Count
        {
            get
            {
                lock (_syncLock)
                {
                    return _dict.Count;
                }
            }
        }
        public void Add(TKey key, TValue val)
        {
            lock (_syncLock)
            {
                // A duplicate key throws ArgumentException, while the indexer setter overwrites
                // instead.
                _dict.Add(key, val);
            }
        }
        public void Remove(TKey key)
        {
            lock (_syncLock)
            {
                _dict.Remove(key);
            }
        }
        public void Clear()
        {
            lock (_syncLock)
            {
                _dict.Clear();
            }
        }

        public TKey[] GetKeysArray()
        {
            lock (_syncLock)
            {
                // Copies the keys into a new array under the lock, so the caller can walk the
                // array while other threads change the dictionary.
                TKey[] keys = new TKey[_dict.Keys.Count];
                _dict.Keys.CopyTo(keys, 0);
                return keys;
            }
        }
        public bool ContainsKey(TKey item)
        {
            lock (_syncLock)
            {
                return _dict.ContainsKey(item);
            }
        }
    }
}
