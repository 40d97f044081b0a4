using LitJson;


/// <summary>
/// Purchase and refresh counts per row, keyed by id.
/// </summary>
public class BuyCountCfg : ICfg
{
	public int id;//编号
	public int buyPackage;//购买冒险者格子次数
	public int buyRolePackage;//购买角色仓库次数
	public int refreshShop;//刷新商店次数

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
