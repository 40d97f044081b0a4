/// <summary>
/// Table access for FestivalTwoCfg rows, with no added behavior.
/// </summary>
public class FestivalTwoCfgHelper : BaseCfgHelper<FestivalTwoCfgHelper, FestivalTwoCfg>
{
}
