/// <summary>
/// Loads notice rows. GetContent returns a notice's content, or an empty string for unknown ids.
/// </summary>
public class NoticeCfgHelper : BaseCfgHelper<NoticeCfgHelper, NoticeCfg>
{
    public NoticeCfgHelper() : base()
    {
        AnalysisConfig(ConfigRule.Notice);
    }

    public string GetContent(int id)
    {
        NoticeCfg cfg = GetCfg(id);
        if(cfg == null)
        {
            return string.Empty;
        }
        return cfg.content;
    }
}
