/** This is an automatically generated class by Luban. Please do not modify it. **/

public class BuildCfg : ICfg
{
    /// <summary>
    /// A buildable entry; type groups rows for BuildCfgHelper lookups.
    /// </summary>
    public int id;
    public int type;
    public int needItem;
    public int number;
    public int getBoom;
    public int maxNum;

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
