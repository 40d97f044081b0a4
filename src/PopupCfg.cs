/** This is an automatically generated class by Luban. Please do not modify it. **/
using System.Collections.Generic;

/// <summary>
/// Popup row; Init expands reward into Items and Cards through StringUtil.ToReward, and Title and
/// Content are localized through Language on each access.
/// </summary>
public class PopupCfg : ICfg
{
    public int id;
    public TriggerType triggerType;
    public string triggerArg;
    public int nextStep;
    public string title;
    public string content;
    public string prefabsName;
    public string reward;

    /// <summary>
    /// Internal, so only this assembly reads the parsed lists.
    /// </summary>
    internal List<ItemData> Items = new List<ItemData>();
    internal List<int> Cards = new List<int>();

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
        StringUtil.ToReward(reward, ref Items, ref Cards);
    }

    public string Title { get { return Language.text(title); } }
    public string Content { get { return Language.text(content); } }
}
