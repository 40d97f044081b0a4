/// <summary>
/// The singleton helper for CardCfg rows; its constructor adds nothing beyond the base constructor.
/// </summary>
public class CardCfgHelper : BaseCfgHelper<CardCfgHelper, CardCfg>
{
	public CardCfgHelper() : base()
	{
	}
}
