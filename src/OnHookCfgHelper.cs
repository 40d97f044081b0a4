/// <summary>
/// Ties OnHookCfg rows to the shared singleton helper with the OnHook rule.
/// </summary>
public class OnHookCfgHelper : BaseCfgHelper<OnHookCfgHelper, OnHookCfg>
{
    public OnHookCfgHelper()
    {
        AnalysisConfig(ConfigRule.OnHook);
    }
}
