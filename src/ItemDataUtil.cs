/*
 * Parses strings of the form "item_num|item_num" into ItemData entries; for example,
 * "1001_5|1002_3" gives item 1001 with count 5 and item 1002 with count 3. Every segment needs two
 * integers, or parsing throws; an empty string throws too.
 */
using System;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// 道具道具
/// </summary>
public static class ItemDataUtil{
	
    /// <summary>
    /// 转换指定数据到道具道具列表
    /// </summary>
    /// <returns>道具道具列表</returns>
    /// <param name="data">数据</param>
    internal static List<ItemData> ToItemList(string data)
    {
        List<ItemData> list = new List<ItemData>();
        string[] items = data.Split('|');
        foreach (var i in items)
        {
            ItemData emp = new ItemData();
            string[] strs = i.Split('_');
            emp.item = int.Parse(strs[0]);
            emp.num = int.Parse(strs[1]);
            list.Add(emp);
        }
        return list;
    }
}
