/// <summary>
/// Helper whose constructor loads TreasureBoxCfg rows from ConfigRule.TreasureBox.
/// </summary>
public class TreasureBoxCfgHelper : BaseCfgHelper<TreasureBoxCfgHelper, TreasureBoxCfg>
{
    public TreasureBoxCfgHelper():base()
    {
        AnalysisConfig(ConfigRule.TreasureBox);
    }
}
