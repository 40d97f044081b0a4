using System;

/// <summary>
/// JSON类型 of a message field.
/// </summary>
public enum JType
{
    Bool,
}

/// <summary>
/// Marks the JSON type a message field is written as.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class NetJsonType : Attribute
{
    public JType type;

    public NetJsonType(JType type)
    {
        this.type = type;
    }
}

/// <summary>
/// 名称说明 of an enum value.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class NameInfo : Attribute
{
    public string name;

    public NameInfo(string name)
    {
        this.name = name;
    }
}
