/// <summary>
/// Notice text with its loop time, keyed by id.
/// </summary>
public class NoticeCfg : ICfg
{
    public int id;//编号
    public string content;
    public int loopTime;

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
