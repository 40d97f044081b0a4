/*
 * Holds a tip whose raw tips string serves both as its key and as the source of its localized
 * text.
 */
using LitJson;


public class TipsCfg : ICfg
{
    public string tips;
    public string Tips
    {
        get { return Language.text(tips); }
    }
    /// <summary>
    /// 配置表的自定义Key
    /// </summary>
    public string GetKey()
    {
        return tips;
    }

    public void Init()
    {
    }
}
