/** Auto Generate from xml Don't modify. **/
using UnityEngine;

public class RandomActivityHelper : BaseCfgHelper<RandomActivityHelper, RandomActivityCfg>
{
	/// <summary>
	/// Loads its rows as soon as the singleton is built.
	/// </summary>
	public RandomActivityHelper():base()
	{
		AnalysisConfig(ConfigRule.RamdomAct);
	}

}
