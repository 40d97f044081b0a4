/** This is an automatically generated class by Luban. Please do not modify it. **/

public class LanguageTypeCfg : ICfg
{
    /// <summary>
    /// The key is the enum's integer value, so lookups must pass that number as a string, for
    /// example "3", and not the enum name.
    /// </summary>
    public SettingInfo.Langulage id;
    public string description;

    public string GetKey()
    {
        return ((int)id).ToString();
    }

    public void Init()
    {
    }

    /// <summary>
    /// The description is stored as a text id and is translated on every read.
    /// </summary>
    public string Description { get { return Language.text(description); } }
}
