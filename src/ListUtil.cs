/*
 * List extensions: GetLast reads the final element and throws on an empty list, and ToObjectList
 * copies the elements into a new object list.
 */
using UnityEngine;
using System.Collections.Generic;

public static class ListUtil
{
    public static T GetLast<T>(this List<T> list)
    {
        return list[list.Count - 1];
    }

    public static List<object> ToObjectList<T>(this List<T> list)
    {
        List<object> datas = new List<object>();
        list.ForEach(a => { datas.Add(a); });
        return datas;
    }
}
