/*
 * Loads career rows with the Career rule. GetByCardType returns a new list of every career with
 * that card type, in table order.
 */
using System.Collections.Generic;


public class CareerCfgHelper : BaseCfgHelper<CareerCfgHelper, CareerCfg>
{
	public CareerCfgHelper() : base()
	{
		AnalysisConfig(ConfigRule.Career);
	}

	public List<CareerCfg> GetByCardType(CardType type)
	{
		return cfgList.FindAll(a => a.cardType == type);
	}
}
