using System;

namespace Assets.Code
{
    public static class ObjectExtensions
    {
        /// <summary>
        /// The function's result on the object, or the result type's default when the object is null (as after a
        /// failed <c>as</c> cast).
        /// </summary>
        public static TResult SafeCast<T, TResult>(this T obj, Func<T, TResult> func) where T : class
        {
            return obj == null ? default(TResult) : func(obj);
        }
    }
}
