/** This is an automatically generated class by Luban. Please do not modify it. **/

public class CountryCfg : ICfg
{
    /// <summary>
    /// One country entry; isOpen and the text fields are exposed through properties.
    /// </summary>
    public int id;
    public string name;
    public string icon;
    public int position;
    public int isOpen;
    public string story;

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }

    public string Name { get { return Language.text(name); } }

    /// <summary>
    /// Only a value of exactly 1 counts as open.
    /// </summary>
    public bool IsOpen { get { return isOpen == 1; } }

    /// <summary>
    /// The story is a text id, translated on every read.
    /// </summary>
    public string Stroy { get { return Language.text(story); } }
}
