/** This is an automatically generated class by Luban. Please do not modify it. **/

public class FestivalOneCfg : ICfg
{
    /// <summary>
    /// A festival entry pairing a number with a drop table id.
    /// </summary>
    public int id;
    public int number;
    public int dropId;

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
