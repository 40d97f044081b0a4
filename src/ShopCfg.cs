/** Auto Generate from xml Don't modify. **/

public class ShopCfg: ICfg
{
	public int id;
	public string _name;
	public string _describe;
	public MoneyType moneyType;
	public int price;
	public string item;
	public ItemData Item;
	public CardCfg Card;
	public int _num;
	public int buyNumber;

	/// <summary>
	/// name and describe localize the raw _name and _describe keys on each read.
	/// </summary>
	public string name { get { return Language.text(_name); } }
	public string describe { get { return Language.text(_describe); } }


	public string GetKey()
	{
		return id.ToString();
	}

	/// <summary>
	/// item holds one '_' entry: "Item_1001_5" sets Item to (1001,5) and "Card_7" sets Card from
	/// CardCfgHelper, while other prefixes or a parse failure leave both unset.
	/// </summary>
	public void Init()
	{

		try
		{
			string[] temp = item.Split('_');
			if (temp[0].CompareTo("Item") == 0)
			{
				Item = new ItemData(int.Parse(temp[1]), int.Parse(temp[2]));
			}
			else if (temp[0].CompareTo("Card") == 0)
			{
				Card = BaseCfgHelper<CardCfgHelper, CardCfg>.instance.GetCfg(int.Parse(temp[1]));
			}
		}
		catch (System.Exception)
		{
		}
	}
}
