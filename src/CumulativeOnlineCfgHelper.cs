/// <summary>
/// Table access for CumulativeOnlineCfg rows, with no added behavior.
/// </summary>
public class CumulativeOnlineCfgHelper : BaseCfgHelper<CumulativeOnlineCfgHelper, CumulativeOnlineCfg>
{
}
