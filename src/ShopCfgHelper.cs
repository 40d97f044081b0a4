/** Auto Generate from xml Don't modify. **/
using UnityEngine;

public class ShopCfgHelper : BaseCfgHelper<ShopCfgHelper, ShopCfg>
{
	/// <summary>
	/// Declares no loader of its own here.
	/// </summary>
	public ShopCfgHelper():base()
	{
	}

}
