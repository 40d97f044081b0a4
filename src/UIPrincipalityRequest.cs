/*
 * Builds and sends each principality request to the COUNTRY network module, one static method per
 * command, identified by the number passed to SendMessage. All methods except DragMap show the
 * waiting indicator first, and the reception hides it for replies below command value 10000. Every
 * method that passes true as the last argument sends a payload that UIPrincipalityReception reads
 * back from clientJson in the matching reply. Methods that pass false send payloads, or null, that
 * the reception never reads back.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIPrincipalityRequest 
{
    public UIPrincipalityRequest()
	{
	}

    /// <summary>
    /// 进入国家基本方法
    /// </summary>
    public static void GetCountryInfo(int id)
    {
        UIWaiting.Show();
        UIPrincipalityNetVo.GetCountryInfoCVo vo = new UIPrincipalityNetVo.GetCountryInfoCVo();
        vo.counrtyId = id;
        // The id comes back in clientJson, so the reply handler can tell whether the viewed
        // country is the player's own.
        GameSocket.SendMessage(ENetModule.COUNTRY, 2, vo, true);
    }

    /// <summary>
    /// 4呼叫攻击国家的城
    /// </summary>
    public static void CallAtkCity(int countryId, int index, int cityID)
    {
        UIWaiting.Show();
        UIPrincipalityNetVo.CallAtkCityCVo vo = new UIPrincipalityNetVo.CallAtkCityCVo();
        vo.cityIndex = index;
        vo.countryId = countryId;
        vo.cityId = cityID;
        // All three values go in the payload, but the matching reply handler reads back only
        // cityIndex.
        GameSocket.SendMessage(ENetModule.COUNTRY, 7, vo, true);
    }

    /// <summary>
    /// 2创建城堡
    /// </summary>
    /// <param name="counrtyId">国家ID</param>
    /// <param name="index">坐标</param>
    /// <param name="type">类型</param>
    public static void CreateCity(int counrtyId,int index,CityType type)
    {
        UIWaiting.Show();
        UIPrincipalityNetVo.CreateCityCVo vo = new UIPrincipalityNetVo.CreateCityCVo();
        vo.counrtyId = counrtyId;
        vo.index = index;
        vo.type = type;

        // This sends false, so the reply handler works only from the server's CreateCitySVo and
        // never reads this payload back.
        GameSocket.SendMessage(ENetModule.COUNTRY, 5, vo, false);
    }

    /// <summary>
    /// 进入世界大地图
    /// </summary>
    public static void EnterBigMap(List<int> index)
    {
        UIWaiting.Show();
        UIPrincipalityNetVo.EnterBigMapCVo vo = new UIPrincipalityNetVo.EnterBigMapCVo();
        vo.indexList = index;
        GameSocket.SendMessage(ENetModule.COUNTRY, 3, vo, false);
    }

    /// <summary>
    /// 加入国家
    /// </summary>
    public static void EnterCountry(int id)
    {
        UIWaiting.Show();
        UIPrincipalityNetVo.EnterCountryCVo vo = new UIPrincipalityNetVo.EnterCountryCVo();
        vo.counrtyId = id;
        // Joining uses a different command number from GetCountryInfo but the same counrtyId
        // field, which ENTER_COUNTRY reads to set the player's countryId.
        GameSocket.SendMessage(ENetModule.COUNTRY, 1, vo, true);
    }

    /// <summary>
    /// 查看建筑城堡详细界面
    /// </summary>
    public static void GetCityInfo(int id,int index)
    {
        UIWaiting.Show();
        UIPrincipalityNetVo.GetCityInfoCVo vo = new UIPrincipalityNetVo.GetCityInfoCVo();
        vo.countryId = id;
        vo.index = index;
        GameSocket.SendMessage(ENetModule.COUNTRY, 6, vo, false);
    }

    /// <summary>
    /// 驻扎城堡
    /// </summary>
    public static void GarrisonCity(int index)
    {
        UIWaiting.Show();
        UIPrincipalityNetVo.GarrisonCityCVo vo = new UIPrincipalityNetVo.GarrisonCityCVo();
        // citiIndex is the field name the GARRISON_CITY handler reads back.
        vo.citiIndex = index;
        GameSocket.SendMessage(ENetModule.COUNTRY, 8, vo, true);
    }

    /// <summary>
    /// 退出国家
    /// </summary>
    public static void ExitCountry()
    {
        UIWaiting.Show();
        // This sends a null payload with false, so the reply handler has nothing from the request
        // to read.
        GameSocket.SendMessage(ENetModule.COUNTRY, 4, null, false);
    }

    /// <summary>
    /// 协助城堡
    /// </summary>
    public static void Assists(int cityIndex)
    {
        UIWaiting.Show();
        UIPrincipalityNetVo.AssistsCVo vo = new UIPrincipalityNetVo.AssistsCVo();
        vo.cityIndex = cityIndex;
        GameSocket.SendMessage(ENetModule.COUNTRY, 12, vo, true);
    }

    /// <summary>
    /// 建造城市
    /// </summary>
    public static void BuildCity(int index, int id)
    {
        UIWaiting.Show();
        UIPrincipalityNetVo.BuildCityCVo vo = new UIPrincipalityNetVo.BuildCityCVo();
        vo.id = id;
        vo.cityIndex = index;
        // The BUILD_CITY handler reads cityIndex back and then requests city info for that index.
        GameSocket.SendMessage(ENetModule.COUNTRY, 14, vo, true);
    }

    /// <summary>
    /// 拖动大地图加载数据
    /// </summary>
    public static void DragMap(List<int> needData)
    {
        // No waiting indicator is shown here, unlike the other requests; the reply appends cities
        // to the cached big map.
        UIPrincipalityNetVo.DragMapCVo vo = new UIPrincipalityNetVo.DragMapCVo();
        vo.indexList = needData;
        GameSocket.SendMessage(ENetModule.COUNTRY, 15,vo, false);
    }

    /// <summary>
    /// 查看城堡协助玩家队列
    /// </summary>
    public static void CheckRanks()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.COUNTRY, 18, null, false);
    }

    /// <summary>
    /// 城堡踢出玩家
    /// </summary>
    public static void PlayRanks(long playId)
    {
        UIWaiting.Show();
        UIPrincipalityNetVo.PlayRanksCVo vo = new UIPrincipalityNetVo.PlayRanksCVo();
        // PLAY_RANKS reads playerId back to remove that player from the cached attack queue.
        vo.playerId = playId;
        GameSocket.SendMessage(ENetModule.COUNTRY, 17, vo, true);
    }

    /// <summary>
    /// 撤退城堡
    /// </summary>
    public static void WithdrawCity()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.COUNTRY, 9, null, false);
    }

    /// <summary>
    /// 领取城堡驻扎奖励
    /// </summary>
    public static void GetGarrisonReward()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.COUNTRY, 11, null, false);
    }

    /// <summary>
    /// 移除协助
    /// </summary>
    public static void PlayCity(long playId)
    {
        UIWaiting.Show();
        UIPrincipalityNetVo.PlayCityCVo vo = new UIPrincipalityNetVo.PlayCityCVo();
        // PLAY_CITY reads playerId back to remove that player from the cached city defense list.
        vo.playerId = playId;
        GameSocket.SendMessage(ENetModule.COUNTRY, 19, vo, true);
    }

}
