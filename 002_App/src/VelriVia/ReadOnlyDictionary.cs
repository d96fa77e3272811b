using System.Collections;
using System.Collections.Generic;

namespace VelriVia
{
    /// <exclude />
    public sealed class ReadOnlyDictionary : IEnumerable<KeyValuePair<string, object>>
    {
        /// <summary>
        /// Filled once by the constructor and never changed through this class, so callers only
        /// ever see the contents at construction time.
        /// </summary>
        private readonly Dictionary<string, object> m_dictionary = new Dictionary<string, object>();

        /// <summary>
        /// Constructor.
        /// </summary>
        public ReadOnlyDictionary(Dictionary<string, object> dictionary)
        {
            // Entries are copied, not the dictionary reference, so later changes to the caller's
            // dictionary do not show here; the values themselves are shared.
            CopyDictionary(dictionary);
        }

        private void CopyDictionary(Dictionary<string, object> dictionary)
        {
            // A null source gives an empty dictionary rather than an exception.
            if (dictionary != null)
            {
                foreach (KeyValuePair<string, object> item in dictionary)
                {
                    // Add cannot meet a duplicate key here because the source is itself a
                    // dictionary with the same default comparer.
                    m_dictionary.Add(item.Key, item.Value);
                }
            }
        }

        /// <summary>
        /// Return true if a key exists, false otherwise.
        /// </summary>
        public bool ContainsKey(string key)
        {
            return m_dictionary.ContainsKey(key);
        }

        /// <summary>
        /// Return true if the object is a value in the dictionary, false otherwise.
        /// </summary>
        public bool ContainsValue(object obj)
        {
            return m_dictionary.ContainsValue(obj);
        }

        /// <summary>
        /// The number of key/value pairs in the dictionary.
        /// </summary>
        public int Count
        {
            get { return m_dictionary.Count; }
        }

        /// <summary>
        /// A list of keys in the dictionary.
        /// </summary>
        public Dictionary<string, object>.KeyCollection Keys()
        {
            // These collections are live views of the inner dictionary; they allow no changes of
            // their own, but enumerating one must not overlap a change to the dictionary.
            return m_dictionary.Keys;
        }

        /// <summary>
        /// A list of values in the dictionary.
        /// </summary>
        public Dictionary<string, object>.ValueCollection Values()
        {
            return m_dictionary.Values;
        }

        /// <summary>
        /// Gets the value associated with the specified key.
        /// </summary>
        public bool TryGetValue(string key, out object value)
        {
            return m_dictionary.TryGetValue(key, out value);
        }

        /// <summary>
        /// GetEnumerator.
        /// </summary>
        public IEnumerator<KeyValuePair<string, object>> GetEnumerator()
        {
            // Yields each pair in turn so callers get no reference to the inner dictionary.
            foreach (KeyValuePair<string, object> keyValuePair in m_dictionary)
            {
                yield return keyValuePair;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

    }
}
