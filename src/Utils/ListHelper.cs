using System;
using System.Collections.Generic;

namespace Assets.Code.Utils
{
    public static class ListHelper
    {
        /// <summary>
        /// List.ForEach for any sequence (dictionary values, arrays, query results).
        /// </summary>
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (T item in source)
            {
                action(item);
            }
        }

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
    }
}
