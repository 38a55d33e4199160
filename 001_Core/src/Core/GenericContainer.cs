/*
 * Dictionary-backed stores keyed by name. GenericContainer throws on a duplicate Add or a missing
 * Get. XMLGenericContainer answers a missing key with its default value. ContentContainer fills
 * its entries by loading assets whose names are the keys.
 */
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.Xna.Framework.Content;

namespace Core
{
    public class GenericContainer<TKey, TValue> 
    {
        protected Dictionary<TKey, TValue> dictionary = new Dictionary<TKey, TValue>();

        public TValue Add(TKey key, TValue value)
        {
            dictionary.Add(key, value );
            return value;
        }

        public TValue Get(TKey key)
        {
            return dictionary[key];
        }

        public void Remove(TKey key)
        {
            bool found = dictionary.ContainsKey(key);
            // In debug builds a missing key stops at this assert; in release builds it is ignored
            // without notice.
            Debug.Assert(found);
            if (found)
            {
                dictionary.Remove(key);
            }
        }

        public void Clear()
        {
            dictionary.Clear();
        }

        public bool ContainsKey(TKey key)
        {
            return (dictionary.ContainsKey(key));
        }
    }

    public class XMLGenericContainer<TKey, TValue>
    {
        protected Dictionary<TKey, TValue> dictionary = new Dictionary<TKey, TValue>();
        string path;
        TValue defaultValue;

        public XMLGenericContainer(string _path, TValue _defaultValue)
        {
            path = _path;
            defaultValue = _defaultValue;
        }
        public void Load()
        {

        }
        public void Save()
        {
        }

        public void Add(TKey key, TValue value)
        {
            dictionary.Add(key, value);
        }

        public TValue Get(TKey key)
        {
            TValue gotValue;
            if (dictionary.TryGetValue(key, out gotValue))
            {
                return gotValue;
            }
            else
            {
                // The default is stored as well, so the key exists from then on and a later Add of
                // that key throws.
                Add(key, defaultValue);
                return defaultValue;
            }
        }

        public void Clear()
        {
            dictionary.Clear();
        }

    }

    public class ContentContainer<TValue> : GenericContainer<string, TValue>
    {
        public void Add(string key, ContentManager contentManager)
        {
            // The asset is loaded before the insert, so a duplicate key throws only after the load
            // has already happened.
            dictionary.Add(key, contentManager.Load<TValue>(key));
        }
    }
}
