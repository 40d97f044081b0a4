/*
 * Loads the buy count table and clamps lookups to its ends. Keys at or below zero log an error and
 * get the first row. Keys at or past the row count get the last row.
 */
using System;


public class BuyCountCfgHelper : BaseCfgHelper<BuyCountCfgHelper, BuyCountCfg>
{
	public BuyCountCfgHelper() : base()
	{
		AnalysisConfig(ConfigRule.BuyCount);
	}

	
	public override BuyCountCfg GetCfg(int key)
	{
		if(key <= 0)
		{
			OutLog.LogError("--------error- Buy Count Key is 0.");
			// With 5 rows, key 0 gives row 0, key 5 or 9 gives the last row, and key 3 goes to
			// base.GetCfg.
			return cfgList[0];
		}
		else if(key >= cfgList.Count)
		{
			return ListUtil.GetLast<BuyCountCfg>(cfgList);

		}
		return base.GetCfg(key);
	}
}
