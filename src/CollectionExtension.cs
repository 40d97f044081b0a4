using System;
using System.Collections.Generic;

public static class CollectionExtension
{
    /// <summary>
    /// Runs action on each element of any collection (arrays, dictionaries, their Values...).
    /// </summary>
    public static void ForEach<T>(this IEnumerable<T> collection, Action<T> action)
    {
        foreach (T item in collection)
        {
            action(item);
        }
    }

    /// <summary>
    /// A new list with the elements; not an extension, so it never competes with Linq's.
    /// </summary>
    public static List<T> ToList<T>(IEnumerable<T> collection)
    {
        return new List<T>(collection);
    }
}
