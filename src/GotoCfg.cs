/** This is an automatically generated class by Luban. Please do not modify it. **/

public class GotoCfg : ICfg
{
    /// <summary>
    /// Several rows can share one gotoID; GotoCfgHelper groups them by it.
    /// </summary>
    public int id;
    public int gotoID;
    public ModuleType module;
    public string des;

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }

    public string Des()
    {
        return Language.text(des);
    }

}
