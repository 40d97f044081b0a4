/// <summary>
/// Returns the first row whose number equals days, or null.
/// </summary>
public class SignNumRewardCfgHelper : BaseCfgHelper<SignNumRewardCfgHelper, SignNumRewardCfg>
{
    public SignNumRewardCfg GetByDays(int days)
    {
        return GetAllCfg().Find(a => a.number == days);
    }
}
