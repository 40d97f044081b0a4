using System;
using LitJson;

/// <summary>
/// 数据同步: the game's JSON, read and written with LitJson.
/// </summary>
public static class DataSynHelper
{
    /// <summary>
    /// Empty text gives default(T).
    /// </summary>
    public static T ToObject<T>(string json)
    {
        return JsonMapper.ToObject<T>(json);
    }

    /// <summary>
    /// Reads one value of the given type; it may be a bare number or literal, as config values are
    /// (a world config value "30" for an int). Text for a string field is taken as it stands.
    /// </summary>
    public static object ToObject(string json, Type type)
    {
        if (type == typeof(string))
        {
            return json;
        }
        Array values = (Array)JsonMapper.ToObject("[" + json + "]", type.MakeArrayType());
        return values.GetValue(0);
    }

    public static string ToJson(object o)
    {
        return JsonMapper.ToJson(o);
    }
}
