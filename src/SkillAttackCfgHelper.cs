/// <summary>
/// Ties SkillAttackCfg rows to the shared singleton helper with the SkillAttack rule.
/// </summary>
public class SkillAttackCfgHelper : BaseCfgHelper<SkillAttackCfgHelper, SkillAttackCfg>
{
    public SkillAttackCfgHelper()
        : base()
    {
        AnalysisConfig(ConfigRule.SkillAttack);
    }
}
