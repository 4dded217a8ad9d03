using System;
using System.Collections.Generic;

namespace Assets.Code.Utils
{
    public static class UnityExtensionMethods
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
    }
}
