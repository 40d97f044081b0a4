/** Auto Generate from xml Don't modify. **/
using UnityEngine;

public class ShopConfigHelper : BaseCfgHelper<ShopConfigHelper, ShopCfg>
{
	/// <summary>
	/// Loads its rows through the ConfigRule.RamdomAct key.
	/// </summary>
	public ShopConfigHelper():base()
	{
		AnalysisConfig(ConfigRule.RamdomAct);
	}

}
