using System.Collections.Generic;


public class BuffCfg : ICfg
{
	public int id;//编号
	public int duration;//时间
	public string restriction;//状态限制
	public List<int> Restriction;
	public string buffEffect;//状态特效
	public int restoreHp;//每回合恢复生命百分比
	public int addAtk;//提升攻击力点
	public int addMtk;//提升魔攻点
	public int addDef;//提升防御百分比
	public double addEva;//增加回避率百分比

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
		// Splits the pipe-separated restriction text into ids; runs in Init, so Restriction is
		// only filled after loading.
		Restriction = StringUtil.ToListInt(restriction, '|');
	}
}
