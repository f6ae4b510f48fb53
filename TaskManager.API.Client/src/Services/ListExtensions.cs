using System;
using System.Collections.Generic;
using System.Linq;
using TaskManager.API.Shared.Entities;

namespace TaskManager.API.Client.Services
{
    public static class ListExtensions
    {
        public static List<int> ToIds(this IEnumerable<IdNameDTO> items)
        {
            return items.Select(i => i.Id).ToList();
        }

        /// <summary>
        /// Removes every item that the predicate picks.
        /// </summary>
        public static void RemoveBy<T>(this List<T> list, Func<T, bool> predicate)
        {
            list.RemoveAll(i => predicate(i));
        }

        /// <summary>
        /// Puts the item in the place of the first one that the predicate picks; adds it when none does.
        /// </summary>
        public static void ReplaceBy<T>(this List<T> list, Func<T, bool> predicate, T item)
        {
            var index = list.FindIndex(i => predicate(i));
            if (index < 0)
                list.Add(item);
            else
                list[index] = item;
        }

        public static void ClearWhere<T>(this List<T> list, Func<T, bool> predicate)
        {
            list.RemoveBy(predicate);
        }
    }
}
