/// <summary>
/// Skill data, keyed by id.
/// </summary>
public class SkillCfg : ICfg
{
	public int id;//ID
	public string name;//名字
	public string description;//描述
	public EItemQuality rarity;//等级
	public TargetType targetType;//技能释放目标
	public double ackFactors;//攻击系数
	public int battleNum;//回合数量
	public string startSelfFx;//角色起始特效
	public string hitFx;//触发技能的角色特效
	public string icon;//技能icon
	public int needMeet;//习得需求
	public int buffId;//附加状态
	public double buffChance;//状态触发概率
	public double range;//范围系数
    public string Name { get { return Language.text(name); } }
    /// <summary>
    /// Fills the text with the round count and the buff chance in percent, e.g. 0.25 becomes 25.
    /// </summary>
    public string Description { get { return Language.text(description, battleNum, buffChance*100); } }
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
