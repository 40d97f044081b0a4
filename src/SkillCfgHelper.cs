/// <summary>
/// Ties SkillCfg rows to the shared singleton helper and passes the Skill rule during construction.
/// </summary>
public class SkillCfgHelper : BaseCfgHelper<SkillCfgHelper, SkillCfg>
{
	public SkillCfgHelper() : base()
	{
		AnalysisConfig(ConfigRule.Skill);
	}
}
