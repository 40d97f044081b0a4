/// <summary>
/// The singleton helper for BuffCfg rows; its constructor adds nothing beyond the base constructor.
/// </summary>
public class BuffCfgHelper : BaseCfgHelper<BuffCfgHelper, BuffCfg>
{
	public BuffCfgHelper() : base()
	{

	}
}
