/*=====================================================
Description:合成配置
 *=====================================================*/
public class CompoundCfg : ICfg
{
    /// <summary>
    /// id is the only key; GetKey turns it into decimal text, so id 12 is looked up as "12".
    /// </summary>
    public int id;
    public int sumCompoundValue;
    public double probability;
    public int successId;
    public int failId;

	public string GetKey() { return id.ToString(); }

	public void Init() { }

}

public class CompoundCfgHelper : BaseCfgHelper<CompoundCfgHelper, CompoundCfg>
{
    /// <summary>
    /// This constructor is the only shown path that reads the Compound table, because
    /// ConfigMgr.Init stores its text but never calls this helper.
    /// </summary>
    public CompoundCfgHelper()
    {
        AnalysisConfig(ConfigRule.Compound);
    }
}
