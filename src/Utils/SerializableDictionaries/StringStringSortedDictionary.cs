using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Code.Utils.SerializableDictionaries
{
    /// <summary>
    /// A sorted dictionary that the engine can serialize: the pairs are kept in two lists, which
    /// are what the inspector edits.
    /// </summary>
    [Serializable]
    public class StringStringSortedDictionary : SortedDictionary<string, string>, ISerializationCallbackReceiver
    {
        [SerializeField] private List<string> keys = new List<string>();
        [SerializeField] private List<string> values = new List<string>();

        public void OnBeforeSerialize()
        {
            keys.Clear();
            values.Clear();
            foreach (var pair in this)
            {
                keys.Add(pair.Key);
                values.Add(pair.Value);
            }
        }

        public void OnAfterDeserialize()
        {
            Clear();
            for (int i = 0; i < keys.Count; i++)
            {
                this[keys[i]] = values[i];
            }
        }
    }
}
