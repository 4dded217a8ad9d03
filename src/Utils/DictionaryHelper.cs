using System.Collections.Generic;

namespace Assets.Code.Utils
{
    public static class DictionaryHelper
    {
        /// <summary>
        /// The value under the key, or the type's default (null for references) when the key is absent.
        /// </summary>
        public static TValue GetOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
        {
            TValue value;
            dictionary.TryGetValue(key, out value);
            return value;
        }
    }
}
