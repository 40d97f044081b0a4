/** This is an automatically generated class by Luban. Please do not modify it. **/

public class RandomNameCfg : ICfg
{
    /// <summary>
    /// One name fragment pair for one language.
    /// </summary>
    public int id;
    public SettingInfo.Langulage language;
    public string firstName;
    public string secondName;

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
