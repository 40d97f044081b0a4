/*
 * Message shapes for the big map, country and city features, nested in one class. Names ending in
 * CVo are request bodies, those ending in SVo are responses, and many responses extend
 * CommonResult. Push-named classes, and a few others, carry no CommonResult base. CityVo and
 * DefenseVo are shared building blocks that several messages embed. Lists and nested objects start
 * out created and numeric fields start at 0, so a new request needs only the fields it uses filled
 * in.
 */
using System.Collections.Generic;

public class UIPrincipalityNetVo
{
    /// <summary>
    /// 国家、城市信息
    /// </summary>
    //进入大地图
    public class EnterBigMapCVo
    {
        /// <summary>
        /// Starts empty, so a caller building the request can add indices directly.
        /// </summary>
        public List<int> indexList = new List<int>();
    }

    public class EnterBigMapSVo : CommonResult
    {
        public int defenCity = 0;
        public long finishTime = 0;
        public int cityType = 0;
        public int defenCityIndex = 0;
        /// <summary>
        /// Each entry uses the same CityVo shape as DragMapSVo, PushCityChangeVo and
        /// CreateDestroyCitySVo.
        /// </summary>
        public List<CityVo> cityList = new List<CityVo>();
        public long endTime = 0;
        public long playeId = 0;
        public int ranksNum;
    }
    //拖动加载地图
    public class DragMapCVo
    {
        public List<int> indexList = new List<int>();
    }

    public class DragMapSVo : CommonResult
    {
        public List<CityVo> cityList = new List<CityVo>();
    }
    //查看国家诸侯排名
    public class CheckRanksSVo : CommonResult
    {
        public long playrId = 0;
        /// <summary>
        /// Uses DefenseVo rows, the same shape as GetCityInfoVo.defenseList and RanksVo.atkList.
        /// </summary>
        public List<DefenseVo> ranksList = new List<DefenseVo>();
    }
    //进入国家界面
    public class EnterCountryCVo
    {
        public int counrtyId;
    }
    public class EnterCountrySVo : CommonResult
    {
        public int cityNum;
        public int menberNum;
    }
    //诸侯占领
    public class CreateCityCVo
    {
        public int counrtyId=0;
        public int index=0;
        /// <summary>
        /// An enum here, while CityVo.cityType is a plain int.
        /// </summary>
        public CityType type;
    }

    public class CreateCitySVo : CommonResult
    {
        public long getResouresTime = 0;
        public CityVo cityVo = new CityVo();
    }
    //诸侯领取资源
    public class GarrisonCityCVo
    {
        public int citiIndex = 0;
    }
    public class GarrisonCitySVo:CommonResult
    {
        public long getRewardTime = 0;
    }

    //诸侯协防
    public class AssistsCVo
    {
        public int cityIndex = 0;
    }

    public class AssistsSVo : CommonResult
    {
        public long playerId = 0;
        public long endTime = 0;
        public int ranksNum;
    }
    //诸侯放弃协防
    public class DisbandCVo
    {
        public long playerId = 0;
    }

    /// <summary>
    /// Not derived from CommonResult, unlike the request-reply responses in this class.
    /// </summary>
    public class PushDisbandSVo
    {
        public int currDefenCityIndex;
    }
    //诸侯资源排行
    public class PlayRanksCVo
    {
        public long playerId = 0;
    }

    public class PushPlayRanksSVo
    {
        public int ranksNum;
    }

    //诸侯建造城市
    public class BuildCityCVo
    {
        public int cityIndex = 0;
        public int id = 0;
    }
    public class BuildVo
    {
        public int bulidId = 0;
        public int currBulidNum = 0;
    }
    //主城信息
    public class GetCityInfoCVo
    {
        public int countryId;
        public int index = 0;
    }

    public class GetCityInfoVo
    {
        public int countryId = 0;
        public int cityId = 0;
        public int level = 0;
        public int cityIndex = 0;
        public CityType type;
        public long cityMaster = 0;
        public List<DefenseVo> defenseList = new List<DefenseVo>();
        public List<BuildVo> buildVos = new List<BuildVo>();
        public int currBoom = 0;

    }
    /// <summary>
    /// Wraps the city details in infoVo rather than holding them directly.
    /// </summary>
    public class GetCityInfoSVo
    {
        public GetCityInfoVo infoVo = new GetCityInfoVo();
    }
    //国家信息
    public class GetCountryInfoCVo
    {
        public int counrtyId;
    }

    /// <summary>
    /// 拉取城市信息
    /// </summary>
    public class CityVo
    {
        public int cityIndex = 0;
        public int countryId = 0;
        public int cityId = 0;
        public int cityLevel = 0;
        public int cityType = 0;
        public int status = 0;
        /// <summary>
        /// 当前防守玩家排名
        /// </summary>
        public int ranksNum;
        /// <summary>
        /// 销毁时间
        /// </summary>
        public long destroyTime;
        /// <summary>
        /// 进攻方来自国家的Id
        /// </summary>
        public int callAtkPlayerCountryId;
    }
    //诸侯防守城市
    public class DefenseVo
    {
        public long playerId;
        public string name;
        public int fight;
        public int contribution;
        /// <summary>
        /// 是否可以操作
        /// </summary>
        public bool isCanKickOut;
        /// <summary>
        /// 是否可以查看城市信息
        /// </summary>
        public bool isLookCityInfo;
    }

    public class PushCityChangeVo
    {
        public CityVo cityVo = new CityVo();
    }
    //请求进攻城市
    public class CallAtkCityCVo
    {
        public int countryId;
        public int cityId;
        public int cityIndex;
    }
    //返回进攻城市
    public class CallAtkCitySVo : CommonResult
    {
        public long atkTime = 0;
    }
    //诸侯占领成功推送
    public class CreateDestroyCitySVo
    {
        public CityVo cityVo = new CityVo();
    }
    //拉排行榜
    public class RanksVo
    {
        public long playeId;
        public List<DefenseVo> atkList = new List<DefenseVo>();
        public int callAtkPlayerCountryId;
        public int countryId;
        public int cityId;
        public int cityType;
        public long endTime;
    }
    public class DestroyCityCVo
    {
        public int countryId;
        public int cityIndex;
    }

    public class PlayCityCVo
    {
        public long playerId;
    }
}
