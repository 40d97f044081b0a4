/// <summary>
/// Static senders for the main city module, each with a fixed command id and an optional payload
/// object. GetMapInfo, BuyCity, SwitchCity and GetReward show the waiting indicator, and
/// UIMainCityReception hides it when a reply arrives. GetBuildingInfo and BackCity show no
/// indicator. The map id sent by BuyCity is what the reception reads back from the client JSON.
/// </summary>
public class UIMainCityRequest{
	public static void GetBuildingInfo(){
		GameSocket.SendMessage(ENetModule.PALACE, ((int)UIMainCityCmd.GET_BUILDING_INFO), null, false);
	}

	public static void GetMapInfo(){
		UIWaiting.Show ();
		GameSocket.SendMessage(ENetModule.PALACE, ((int)UIMainCityCmd.GET_MAP_INFO), null, false);
	}

	public static void BuyCity(int id){
		UIWaiting.Show ();
		UIMainCityNetVo.BuyMapCVo buyMap = new UIMainCityNetVo.BuyMapCVo();
		buyMap.mapId = id;
		GameSocket.SendMessage(ENetModule.PALACE, ((int)UIMainCityCmd.BUY_CITY_MAP), buyMap, true);
	}

	public static void SwitchCity(int id){
		UIWaiting.Show ();
		UIMainCityNetVo.SwitchCityCVo cityCVo = new UIMainCityNetVo.SwitchCityCVo();
		cityCVo.mapId = id;
		GameSocket.SendMessage(ENetModule.PALACE, ((int)UIMainCityCmd.SWITCH_CITY_MAP), cityCVo, false);
	}

	internal static void BackCity ()
	{
		GameSocket.SendMessage(ENetModule.PALACE, ((int)UIMainCityCmd.BACK_TO_MAIN_CITY), null, false);
	}

	public static void GetReward(int eventId){
		UIWaiting.Show ();
		UIMainCityNetVo.GetEventRewardCVo cVo = new UIMainCityNetVo.GetEventRewardCVo ();
		cVo.eventId = eventId;
		GameSocket.SendMessage (ENetModule.PALACE, ((int)UIMainCityCmd.GET_EVENT_REWARD), cVo, false);
	}
}
