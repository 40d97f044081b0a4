using LitJson;


/// <summary>
/// Warehouse building config, keyed by id.
/// </summary>
public class WareHouseCfg : ICfg
{
	public int id;
	public string model;//建筑物模型
	public string buildingIcon;//建筑物icon
	public int needHonor;//建造花费荣耀值
	public int needGold;
	public int needTime;//建造需要时间
	public int capacity;//容量
	public int needLevel;//开启等级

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
