using System.Collections.Generic;


/// <summary>
/// Hero card data, keyed by id; its constructor loads no rule.
/// </summary>
public class CardCfg : ICfg
{
	public int id;//ID
	public string name;//英雄名字
	public int career;//职业
	public CardType cardType;//类型
	public List<int> transferId;//英雄可转职ID
	public int magicSkill;//英雄魔法技能
	public string Name { get { return Language.text(name); } }

	public CareerCfg Career
	{
		get
		{
			// Looked up on every read; gives whatever the career table returns for this id.
			return CareerCfgHelper.instance.GetCfg(career);
		}
	}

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
