using LitJson;


/// <summary>
/// Building config, keyed by id.
/// </summary>
public class AshramCfg : ICfg
{
	public int id;
	public string buildingIcon;//建筑物icon
	public string model;//建筑物模型
	public int needHonor;//建造花费荣耀值
	public int needGold;
	public int needTime;//建造需要时间
	public int expOutput;//探险经验
	public int maxExpNum;//最大收益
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
