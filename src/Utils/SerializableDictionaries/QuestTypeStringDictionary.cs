using System;
using System.Collections.Generic;
using Assets.Code.Enums;
using UnityEngine;

namespace Assets.Code.Utils.SerializableDictionaries
{
    /// <summary>
    /// A text for each quest type that the engine can serialize: the pairs are kept in two lists,
    /// which are what the inspector edits.
    /// </summary>
    [Serializable]
    public class QuestTypeStringDictionary : Dictionary<QuestType, string>, ISerializationCallbackReceiver
    {
        [SerializeField] private List<QuestType> keys = new List<QuestType>();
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
