/*
 * Returns the first element that matches the predicate, or null when none does, by checking that a
 * match exists before searching for it.
 */
using System;

namespace ObviNix.Common.Helpers
{
    public static class ArrayHelper
    {
        public static T Like<T>(this T[] pArray, Predicate<T> predicate) where T : class
        {
            if (Array.Exists(pArray, predicate))
            {
                return Array.Find(pArray, predicate);
            }
            else
            {
                return null;
            }
        }
    }
}
