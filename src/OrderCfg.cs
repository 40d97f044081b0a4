/** Auto Generate from xml Don't modify. **/
using System.Collections.Generic;

public class OrderCfg: ICfg
{
	public int id;
	public string order_id;
	public string icon;
	public string _name;
	public string _describe;
	public string _cost_lan;
	public OrderType type;
	public int cost;
	public string item;
	public List<ItemData> Item = new List<ItemData>();
	public List<CardCfg> Card = new List<CardCfg>();

	public string name { get { return Language.text(_name); } }
	public string describe { get { return Language.text(_describe); } }
	public string costDes { get { return Language.text(_cost_lan); } }


	public string GetKey()
	{
		return id.ToString();
	}

	/// <summary>
	/// Clearing both lists first makes a repeated Init rebuild them instead of appending.
	/// </summary>
	public void Init()
	{
		Item.Clear();
		Card.Clear();

		// A parse failure ends parsing silently, keeping the entries added before it.
		try
		{
			// "Item_1001_5" adds ItemData (1001,5), "Card_7" adds the CardCfgHelper lookup for 7,
			// and other prefixes are ignored.
			string[] temp = item.Split('|');

			for (int i = 0, count = temp.Length; i < count; ++i)
			{
				string[] temparg = temp[i].Split('_');
				if (temparg[0].CompareTo("Item") == 0)
				{
					Item.Add(new ItemData(int.Parse(temparg[1]), int.Parse(temparg[2])));
				}
				else if (temparg[0].CompareTo("Card") == 0)
				{
					Card.Add(BaseCfgHelper<CardCfgHelper, CardCfg>.instance.GetCfg(int.Parse(temparg[1])));
				}

			}
		}
		catch (System.Exception)
		{
		}


	}
}
