/** This is an automatically generated class by Luban. Please do not modify it. **/

public class PlatformCfg : ICfg
{
    /// <summary>
    /// One platform entry, keyed by its numeric id.
    /// </summary>
    public int id;
    public string name;
    public string url;

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }

}
