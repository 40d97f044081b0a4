using LitJson;


/// <summary>
/// Attack probability per skill id.
/// </summary>
public class SkillAttackCfg : ICfg
{
    public int id;//ID
    public int probability;

    /// <summary>
    /// 配置表的自定义Key
    /// </summary>
    public string GetKey()
    {
        return id.ToString();
    }

    /// <summary>
    /// 数值初始化
    /// </summary>
    public void Init()
    {
    }
}
