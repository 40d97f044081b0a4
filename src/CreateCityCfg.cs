/** This is an automatically generated class by Luban. Please do not modify it. **/
using System.Collections.Generic;

/// <summary>
/// A city that can be founded; needResourse is parsed into NeesItem when the row is initialised.
/// </summary>
public class CreateCityCfg : ICfg
{
    public int id;
    public string name;
    public string needResourse;

    public List<ItemData> NeesItem = new List<ItemData>();

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
        // The cost string uses the same format as the reward strings.
        StringUtil.ToReward(needResourse, ref NeesItem);
    }

    public string Name { get { return Language.text(name); } }
}
