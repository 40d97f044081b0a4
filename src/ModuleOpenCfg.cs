/** This is an automatically generated class by Luban. Please do not modify it. **/

public class ModuleOpenCfg : ICfg
{
    /// <summary>
    /// The key is the enum name, so there is at most one unlock rule per module.
    /// </summary>
    public ModuleType module;
    public int minLevel;
    public int minPopularity;
    public string name;

    public string GetKey()
    {
        return module.ToString();
    }

    public void Init()
    {
    }

    /// <summary>
    /// The name is translated on every read, so a language change shows up without a reload.
    /// </summary>
    public string Name { get { return Language.text(name); } }
}
