using System;
using System.Collections.Generic;
using System.Linq;

namespace Assets.Code.Utils
{
    public static class ListHelper
    {
        /// <summary>
        /// Takes the first item off the list; default when the list is empty.
        /// </summary>
        public static T Pop<T>(this LinkedList<T> list)
        {
            if (list.Count == 0)
            {
                return default(T);
            }
            T first = list.First.Value;
            list.RemoveFirst();
            return first;
        }

        /// <summary>
        /// A sorted copy of the list; the list itself keeps its order. Items that compare equal keep theirs.
        /// </summary>
        public static List<T> Sorted<T>(List<T> list, Comparison<T> comparison)
        {
            return list.OrderBy(item => item, Comparer<T>.Create(comparison)).ToList();
        }
    }
}
