/*
 * Parses and formats delimited config strings: thousands-separated and signed numbers, vector and
 * point lists ('|' between items, ',' between components), nested int or string lists, and '|'/'_'
 * reward and position lists, plus name extraction from '/'-separated paths. Point lists are parsed
 * as vectors and then truncated to ints, and the single-vector helper reuses the list parser. Most
 * parsers stop at the first bad part and keep what they added before it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using LitJson;
using UnityEngine;

/// <summary>
/// 字符串工具
/// </summary>
public static class StringUtil {

	public static bool isEmpty(string value) {
		return value == null || value == string.Empty;
	}

	/// <summary>
	/// 数字转千位用逗号分隔
	/// </summary>
	public static string numberToThousands(long value) {
		// N0 uses the current culture with no decimals: 1234567 gives "1,234,567" where the group
		// separator is a comma.
		return value.ToString("N0");
	}

	/// <summary>
	/// 字符转千位数值
	/// </summary>
	public static int thousandthToNumber(string value) {
		if (!string.IsNullOrEmpty(value)) {
			// "-1,234" gives -1234; a fractional part must be all zeros or int.Parse throws, as it
			// also does on letters or overflow.
			return int.Parse(value, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands);
		}
		return 0;
	}

	/// <summary>
	/// json字符串转对象
	/// </summary>
	public static T ToObject<T>(this string json) {
		return Util.ToObject<T>(json);
	}

	/// <summary>
	/// 删除字符串里的空格
	/// </summary>
	public static string RemoveAllSpaces(this string str){
		if(StringUtil.isEmpty(str)){
			return str;
		}
		return str.Replace(" " , string.Empty);
	}

	/// <summary>
	/// int 类型带正负号的字符
	/// </summary>
	public static string toSignedString(int v)
	{
		// Zero counts as non-negative, so 0 gives "+0"; negatives keep the minus sign from
		// ToString.
		if(v>=0)
			return "+" + v.ToString();
		return v.ToString();
	}
	/// <summary>
	/// float 类型带正负号的字符
	/// </summary>
	public static string toSignedString(float v)
	{
		if(v>=0)
			return "+" + v.ToString();
		return v.ToString();
	}

	/// <summary>
	/// string 类型带正负号的字符
	/// </summary>
	public static string toSignedString(string v)
	{
		// The text is parsed only to test its sign and is returned as written, so "-3" stays "-3";
		// non-integer text makes int.Parse throw.
		if(int.Parse(v)>=0)
			return "+" + v.ToString();
		return v.ToString();
	}

	#region GetListByString

	/// <summary>
	/// 根据string返回Vector2的数组
	/// </summary>
	public static List<Vector2> StringToVector2(string mStr, char itemInterval = '|', char argInterval = ',') {
		if (string.IsNullOrEmpty(mStr)) {
			return new List<Vector2>();
		}

		var returnList = new List<Vector2>();
		try {
			var point2Strings = mStr.Split(itemInterval);
			for (int i = 0; i < point2Strings.Length; i++) {
				var point = point2Strings[i].Split(argInterval);
				// Extra components are ignored, so "1,2|3,4,9" gives (1,2) and (3,4); a missing
				// component or bad number jumps to the catch with the earlier items kept.
				returnList.Add(new Vector2(float.Parse(point[0]), float.Parse(point[1])));
			}
		}
		catch (Exception) {
			OutLog.LogError("转换Point2错误：", mStr);
		}

		return returnList;
	}

	/// <summary>
	/// 根据string返回Vector3的集合
	/// </summary>
	public static List<Vector3> StringToVector3(string mStr, char itemInterval = '|', char argInterval = ',') {
		if (string.IsNullOrEmpty(mStr)) {
			return new List<Vector3>();
		}

		var returnList = new List<Vector3>();
		try {
			var point3Strings = mStr.Split(itemInterval);
			foreach (var t in point3Strings) {
				var point = t.Split(argInterval);
				returnList.Add(new Vector3() { x = float.Parse(point[0]), y = float.Parse(point[1]), z = float.Parse(point[2]) });
			}
		}
		catch (Exception) {
			OutLog.LogError("转换Point3错误：", mStr);
		}

		return returnList;
	}

	/// <summary>
	/// 根据string返回Vector3
	/// </summary>
	public static Vector3 StringToVector3One(string mStr, char itemInterval = '|', char argInterval = ',') {
		List<Vector3> list = StringToVector3(mStr, itemInterval, argInterval);
		// Empty input, or a first item that fails to parse, gives the zero vector.
		if (list.Count > 0) {
			return list[0];
		}
		else {
			return new Vector3();
		}
	}

	/// <summary>
	/// 根据string返回Point2的集合
	/// </summary>
	public static List<Point2> StringToPoint2(string mStr, char itemInterval = '|', char argInterval = ',') {
		// The int casts in ToPoint2 truncate toward zero, so a parsed (1.9, -1.9) becomes (1, -1).
		return StringToVector2(mStr, itemInterval, argInterval).ToPoint2();
	}

	/// <summary>
	/// 根据string返回Point3的集合
	/// </summary>
	public static List<Point3> StringToPoint3(string mStr, char itemInterval = '|', char argInterval = ',') {
		return StringToVector3(mStr, itemInterval, argInterval).ToPoint3();
	}


	/// <summary>
	/// Rows split on '|' and cells on ',', so "1,2|3" gives [[1,2],[3]]. For any T other than
	/// string, each cell goes through int.Parse and is unboxed to T.
	/// </summary>
	public static List<List<T>> GetListByString<T>(string value) {
		if (StringUtil.isEmpty(value)) {
			return new List<List<T>>();
		}

		var returnList = new List<List<T>>();
		try {
			var rows = value.Split('|');
			for (int i = 0; i < rows.Length; i++) {
				returnList.Add(new List<T>());
				var columns = rows[i].Split(',');
				for (int j = 0; j < columns.Length; j++) {
					if (typeof(T) == typeof(String)) {
						T t = (T)(object)columns[j];
						returnList[i].Add(t);
					}
					else {
						T t = (T)(object)int.Parse(columns[j]);
						returnList[i].Add(t);
					}
				}
			}
		}
		catch (Exception) {
			OutLog.LogError("转换List<List<T>>错误：", value);
		}


		return returnList;
	}

	#endregion

	#region 路径

	/// <summary>
	/// 获取文件名
	/// </summary>
	public static string GetFileName(string path) {
		string name = path;
		// "ui/icons/coin.png" gives "coin": the extension is cut first, then everything up to the
		// last '/'.
		if (name.LastIndexOf('.') >= 0) {
			name = name.Substring(0, name.LastIndexOf('.'));
		}
		if (name.LastIndexOf('/') >= 0) {
			name = name.Substring(name.LastIndexOf('/') + 1);
		}
		return name;
	} 
	/// <summary>
	/// 获取文件夹名
	/// </summary>
	public static string GetFolderName(string path) {
		string name = path;
		// "ui/icons/coin.png" gives "icons": the last segment is dropped, then only the part after
		// the remaining last '/' is kept.
		if (name.LastIndexOf('/') >= 0) {
			name = name.Substring(0, name.LastIndexOf('/'));
		}
		if (name.LastIndexOf('/') >= 0) {
			name = name.Substring(name.LastIndexOf('/') + 1);
		} 
		return name;
	}
	#endregion


	/// <summary>
	/// Null or empty gives an empty list; a bad entry ends parsing silently, keeping the numbers
	/// before it.
	/// </summary>
	internal static List<int> ToListInt(string restriction, char split)
	{
		List<int> list = new List<int>();
		if(string.IsNullOrEmpty(restriction)) return list;
		try{
			var value = restriction.Split(split);
			for(int i = 0; i < value.Length; i++)
			{
				list.Add(int.Parse(value[i]));
			}
		}
		catch(Exception){

		}
		return list;
	}

	/// <summary>
	/// Appends to the caller's lists. "Item_1001_5|Card_42" adds ItemData(1001, 5) and card 42;
	/// other prefixes are skipped, and a malformed entry silently ends parsing.
	/// </summary>
	internal static void ToReward(string reward, ref List<ItemData> RewardItem, ref List<int> RewardCard)
	{
		try{
			if(string.IsNullOrEmpty(reward)) return;
			var value = reward.Split('|');
			for(int i = 0; i < value.Length; i++)
			{
				var data = value[i].Split('_');
				if(data[0].CompareTo("Item") == 0)
				{
					RewardItem.Add(new ItemData(int.Parse(data[1]),int.Parse(data[2])));				
				}
				else if(data[0].CompareTo("Card") == 0)
				{
					RewardCard.Add(int.Parse(data[1]));
				}
			}
		}
		catch(Exception){
			
		}
	}

	/// <summary>
	/// The prefix is not checked here, so every entry must carry the id and count in its second and
	/// third '_' fields.
	/// </summary>
	internal static void ToReward(string reward , ref List<ItemData> RewardItem)
	{
		try
		{
			if(string.IsNullOrEmpty(reward)) return;
			var value = reward.Split('|');
			for(int i = 0; i < value.Length; i++)
			{
				var data = value[i].Split('_');
				RewardItem.Add(new ItemData(int.Parse(data[1]),int.Parse(data[2])));
			}
		}
		catch(Exception){
			
		}
	}

	/// <summary>
	/// "1.5_10|3_20" adds 1.5 and 3 to Pos and 10 and 20 to ID; a null string or bad entry is
	/// swallowed by the catch.
	/// </summary>
	internal static void ToItemPos(string item, ref List<float> Pos,ref  List<int> ID)
	{
		try
		{
			var value = item.Split('|');
			for(int i = 0; i < value.Length; i++)
			{
				var data = value[i].Split('_');
				Pos.Add(float.Parse(data[0]));
				ID.Add(int.Parse(data[1]));
			}
		}
		catch(Exception){
			
		}
	}
}
