using LitJson;


/// <summary>
/// Career stats and growth, keyed by id; each base stat has its own conversion rate.
/// </summary>
public class CareerCfg : ICfg
{
	public int id;//编号
	public CardType cardType;//类型
	public string careerName;//名称
	public int star;//星级
	public string hitEffects;//受击特效
	public string icon;//icon
	public string model;//模型名
	public double scale;//特效的大小
	public string COffset;//Ui模型调整偏移
	public string CScale;//Ui模型调整缩放
	public double expTalent;//经验获取系数
	public int maxLevel;//最大等级
	public double HateRange;//仇恨范围
	public double FightRange;//战斗范围
	public double speed;//移动速度
	public int physique;//体魄
	public double hpChance;//体魄转换率
	public int solid;//力量
	public double solidChance;//力量转换率
	public int power;//智力
	public double powerChance;//智力转换率
	public int magic;//魔力
	public double magicChance;//魔力转换率
	public int deft;//灵巧
	public double deftChance;//灵巧转换率
	public int lucky;//幸运
	public double luckyChance;//幸运转换率
	public int growth;//成长值
	public double skillCooling;//技能冷却系数
	public double hostelResttime;//血量自动恢复比例（秒）
	public double skillDefPercent;//技能穿透
	public string CareerIllustration;//职业插画
	/// <summary>
	/// Translates on every read.
	/// </summary>
	public string CareerName { get { return Language.text(careerName); } }

	public string _CareerIllustration { get { return Language.text(CareerIllustration); } }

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
