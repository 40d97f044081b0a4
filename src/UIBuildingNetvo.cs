using System.Collections.Generic;

/// <summary>
/// Holds the message shapes for building upgrades: CVo classes are sent to the server, SVo classes
/// are read from its replies.
/// </summary>
public class UIBuildingNetvo
{

    //建造升级的请求的数据
    public class BuildingUpgradeCVo
    {
        public BuildingType type;  //建筑Type
    }

    //发起立即升级
    public class UpgradeNowCVo
    {
        public BuildingType type;   //建筑类型
    }


    //建造升级的返回数据
    public class BuildingUpgradeSVo : CommonResult
    { //建筑Type  为0表示金币不足  
        public BuildingType type;   //建筑类型
        public long finishTime;   //结束时间    
    }

    //立即升级结果
    public class UpgradeFinishSVo
    {
        public BuildingType type;   //建筑类型
        /// <summary>
        /// A level of 0 means there were not enough diamonds.
        /// </summary>
        public int level;   //建筑Type  为0表示钻石不足
        public int currPackageLimit;  //当前背包上限
        public int currRoleLimit;    //当前负责上限

    }


    //游戏中更新的信息, 如建造完成, 怪物转化完成, 位置占用情况, 城镇拆迁的返回时间
    public class PushCityMapSVo
    {
        /// <summary>
        /// Starts as an empty list, not null, so readers can loop over it without a null check.
        /// </summary>
        public List<int> mapList = new List<int>();
    }
}
