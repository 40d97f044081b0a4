/*
 * Message shapes for the main city network module. The CVo classes are the payloads the client
 * sends, and the SVo classes are parsed from server replies.
 */
using System.Collections.Generic;

public class UIMainCityNetVo{
	public class BuyMapCVo{
		public int mapId;
	}
	public class SwitchCityCVo{
		public int mapId;
	}
	public class GetEventRewardCVo{
		public int eventId;
	}
	public class BuildingInfoSVo:BuildingLevelData{
		public long palaceTime;
		public long packageTime;
		public long hostelTime;
		public long workShopTime;
		public long ashramTime;
		public List<int> cityList = new List<int>();
		public int currSwitchNum;
		public List<long> cardList = new List<long>();
		private Dictionary<BuildingType,long> buildingTime;
		/// <summary>
		/// The dictionary is built from the five time fields on first read and then cached, so
		/// later changes to those fields do not show up in it. Note that packageTime is stored
		/// under WareHouser.
		/// </summary>
		public Dictionary<BuildingType,long> BuildingTime{
			get{
				if(buildingTime==null){
					buildingTime = new Dictionary<BuildingType, long>();
					buildingTime.Add(BuildingType.Palace, palaceTime);
					buildingTime.Add(BuildingType.Hoste, hostelTime);
					buildingTime.Add(BuildingType.WareHouser, packageTime);
					buildingTime.Add(BuildingType.Ashram, ashramTime);
					buildingTime.Add(BuildingType.WorkShop, workShopTime);
				}
				return buildingTime;
			}
			private set{
				buildingTime = value;
			}
		}
	}
	public class PushUpgradeFinishSVo{
		public int level;
	}
	public class SwitchCitySVo:CommonResult{
		public int SwitchNum;
		public int mapId;
	}
	public class GetMapInfoSVo{
		public List<int> mapList = new List<int>();
		public int SwitchNum;
		public int mapId;
	}
	public class upgradePalaceSVo:CommonResult{
		public long finishTime;
	}
	public class OffLineRewardSVo{
		public int goldNum;
		public int expNum;
	}
}
