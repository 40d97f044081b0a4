/** This is an automatically generated class by Luban. Please do not modify it. **/

public class HeadIconCfg : ICfg
{
    /// <summary>
    /// One selectable head icon.
    /// </summary>
    public int id;
    public string icon;

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
