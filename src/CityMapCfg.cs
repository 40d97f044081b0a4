/** This is an automatically generated class by Luban. Please do not modify it. **/

public class CityMapCfg : ICfg
{
    /// <summary>
    /// A map tile entry; condition and param decide when it becomes available.
    /// </summary>
    public int id;
    public string name;
    public string icon;
    public int CantMove;
    public Condition condition;
    public int param;
    public int brushNum;

    public string GetKey()
    {
        return id.ToString();
    }

    public string Name { get { return Language.text(name); } }

    public void Init()
    {
    }
}
