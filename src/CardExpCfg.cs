using LitJson;


/// <summary>
/// Experience needed per level, keyed by level, not id.
/// </summary>
public class CardExpCfg : ICfg
{
	public int level;//角色等级
	public int exp;//升级需要经验

	/// <summary>
	/// 配置表的自定义Key
	/// </summary>
	public string GetKey()
	{
		return level.ToString();
	}

	/// <summary>
	/// 数值初始化
	/// </summary>
	public void Init()
	{
	}
}
