/*
 * Player record with plain fields. The currency-like properties store nothing themselves and read
 * the current bag count of a fixed item id on each access.
 */
using System.Collections.Generic;

public class PlayerVo {
	public long guid;
	public int accoutId;
	public string name;
	public string icon;
	public int level;
	public long leaveGameTime;
	public int sceneId;
	public List<long> battleGroup = new List<long>();
	public List<int> battleTypeList = new List<int>();
	public int creatDays;
	public long nextFreeOpenTime;
	public int countryId;
	public int cityIndex;
	public int defenCityId;
	/// <summary>
	/// Example: honor returns the bag count of item 3, so it changes as soon as the bag does.
	/// </summary>
	public int honor{
		get{
			return PureSingleton<UIBagDataMgr>.instance.GetItemNum(3);
		}
	}
	public int Popularity{
		get{
			return PureSingleton<UIBagDataMgr>.instance.GetItemNum(5);
		}
	}
	public int gold{
		get{
			return PureSingleton<UIBagDataMgr>.instance.GetItemNum(1);
		}
	}
	public int diamond{
		get{
			return PureSingleton<UIBagDataMgr>.instance.GetItemNum(2);
		}
	}
}
