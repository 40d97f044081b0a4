using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// 类信息: the fields of a class by name, each able to take its value from JSON.
/// </summary>
public static class ClassInfo
{
    private static Dictionary<Type, Dictionary<string, IFieldFromJson>> maps = new Dictionary<Type, Dictionary<string, IFieldFromJson>>();

    /// <summary>
    /// Public fields, static and instance; built once per class.
    /// </summary>
    public static Dictionary<string, IFieldFromJson> FileInfoMap(Type type)
    {
        Dictionary<string, IFieldFromJson> map;
        if (!maps.TryGetValue(type, out map))
        {
            map = new Dictionary<string, IFieldFromJson>();
            foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance))
            {
                map[field.Name] = new FieldFromJson(field);
            }
            maps.Add(type, map);
        }
        return map;
    }

    private class FieldFromJson : IFieldFromJson
    {
        private FieldInfo field;

        public FieldFromJson(FieldInfo field)
        {
            this.field = field;
        }

        public FieldInfo GetFiledInfo()
        {
            return field;
        }

        public void FromJson(object target, string json)
        {
            field.SetValue(target, DataSynHelper.ToObject(json, field.FieldType));
        }

        /// <summary>
        /// Text is read as JSON; any other value is converted to the field's type.
        /// </summary>
        public void FromJson(object target, object json)
        {
            if (json is string)
            {
                FromJson(target, (string)json);
            }
            else
            {
                field.SetValue(target, Convert.ChangeType(json, field.FieldType));
            }
        }
    }
}
