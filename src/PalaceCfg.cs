using LitJson;


/// <summary>
/// Palace building config, keyed by id.
/// </summary>
public class PalaceCfg : ICfg
{
	public int id;
	public string model;//建筑物模型
	public string buildingIcon;//建筑物icon
	public int GarrisonNum;//镇守人数
	public int shootWildNum;//狩猎击杀怪物数量
	public int needHonor;//建造花费荣耀值
	public int needTime;//建造需要时间
	public int canGetGold;//征收获得金钱
	public int needGold;//建造花费的金钱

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
