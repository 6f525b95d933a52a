using System.Collections.Generic;

namespace SupportLibrary.List
{
    public static class cList<T>
    {
        public static List<T> CreateList(params T[] items)
        {
            return new List<T>(items);
        }

        public static List<T> CopyList(List<T> list)
        {
            if (list == null)
                return null;
            return new List<T>(list);
        }

        /// <summary>A new list holding count elements of list from start on.</summary>
        public static List<T> CopyList(List<T> list, int start, int count)
        {
            return list.GetRange(start, count);
        }

        /// <summary>Appends the elements of list from start on to tail; list stays unchanged.</summary>
        public static void CopyList(List<T> list, int start, List<T> tail)
        {
            tail.AddRange(list.GetRange(start, list.Count - start));
        }

        /// <summary>Removes every element equal to item.</summary>
        public static void CleanUpList(ref List<T> list, T item)
        {
            if (list != null)
                list.RemoveAll(element => EqualityComparer<T>.Default.Equals(element, item));
        }

        /// <summary>Removes the null elements.</summary>
        public static void CleanUpList(ref List<T> list)
        {
            CleanUpList(ref list, default(T));
        }
    }
}
