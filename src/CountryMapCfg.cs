/** This is an automatically generated class by Luban. Please do not modify it. **/

public class CountryMapCfg : ICfg
{
    /// <summary>
    /// A map entry with an open flag.
    /// </summary>
    public int id;
    public int isOpen;

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }

    /// <summary>
    /// Only a value of exactly 1 counts as open.
    /// </summary>
    public bool IsOpen { get { return isOpen == 1; } }
}
