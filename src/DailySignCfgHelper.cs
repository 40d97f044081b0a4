/// <summary>
/// Table access for DailySignCfg rows, with no added behavior.
/// </summary>
public class DailySignCfgHelper : BaseCfgHelper<DailySignCfgHelper, DailySignCfg>
{
}
