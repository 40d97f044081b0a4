/*
 * Configuration row types and their table helpers. Each row class implements ICfg: GetKey returns
 * the row's lookup key (the id as text, or the key string for WorldCfg), and Init post-processes
 * loaded fields. For reward rows, Init has StringUtil.ToReward turn the reward string into the
 * RewardItem and RewardCard lists. Each helper derives from BaseCfgHelper with itself and its row
 * type, and some constructors call AnalysisConfig with a ConfigRule. WroldCfgHelper overrides Init
 * to copy key/value rows into static fields of WorldRule.
 */
using System;
using System.Collections.Generic;




//  充值奖励
public class TopUpCfg : ICfg
{
    // 序号id
    public int id;
    // 充值金额
    public int number;
    // 奖励
    public string reward;
    // 步骤
    public int stage;
    // 描述
    public string name;

    // 奖励列表
    public List<ItemData> RewardItem = new List<ItemData>();
    /// <summary>
    /// Both lists start empty and are filled by Init from the reward string through
    /// StringUtil.ToReward.
    /// </summary>
    public List<int> RewardCard = new List<int>();

    public TopUpCfg() // 初始化　
    {
    }
    public string GetKey()
    {
        return id.ToString();
    }
    public string Name
    {
        // Resolves the stored name through Language.text on each access instead of caching the
        // result.
        get { return Language.text(name); }
    }
    public void Init()
    {
        StringUtil.ToReward(reward,ref RewardItem, ref RewardCard);
    }

}


/// <summary>
///  充值奖励
/// </summary>
public class TopUpCfgHelper : BaseCfgHelper<TopUpCfgHelper, TopUpCfg>
{

    public TopUpCfgHelper()
    {

    }

    //  通过步骤抓配置
    public List<TopUpCfg> GetByGroup(int stage)
    {
        // List.FindAll returns a new list of rows whose stage matches, empty when none do.
        // Changing the returned list leaves the helper's list intact, but the row objects are
        // shared.
        return GetAllCfg().FindAll(a => a.stage == stage);
    }
}
public class TotalCostCfg : ICfg
{
    // 序号id
    public int id;
    // 充值金额
    public int number;
    // 奖励
    public string reward;
    // 步骤
    public int stage;
    // 描述
    public string name;

    // 奖励列表
    public List<ItemData> RewardItem = new List<ItemData>();
    public List<int> RewardCard = new List<int>();

    public TotalCostCfg() // 初始化　
    {
    }
    public string GetKey()
    {
        return id.ToString();
    }
    public string Name
    {
        // Unlike TopUpCfg.Name, this passes number to Language.text along with the name.
        get { return Language.text(name, this.number); }
    }
    public void Init()
    {
        StringUtil.ToReward(reward,ref RewardItem, ref RewardCard);
    }
}
/// <summary>
///  累计消费
/// </summary>
public class TotalCostCfgHelper : BaseCfgHelper<TotalCostCfgHelper, TotalCostCfg>
{

    public TotalCostCfgHelper()
    {

    }

    //  通过步骤抓配置
    public List<TotalCostCfg> GetByGroup(int stage)
    {
        // Same stage filter as TopUpCfgHelper, returning a new list that is empty on no match.
        return GetAllCfg().FindAll(a => a.stage == stage);
    }
}

public class WelfareCfg : ICfg
{
    public int id;
    public string name;
    public string des;
    public int open;
    public string icon;
    public WelfareCfg() {}
    public string Name
    {
        get { return Language.text(name); }
    }
    public string Des
    {
        get { return Language.text(des); }
    }
    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}

public class WelfareCfgHelper : BaseCfgHelper<WelfareCfgHelper, WelfareCfg>
{
    
    public WelfareCfgHelper()
    {
        // Loads its table on construction by calling AnalysisConfig with ConfigRule.Welfare, while
        // TopUpCfgHelper's constructor does nothing.
        AnalysisConfig(ConfigRule.Welfare);
    }
}

public class WorldCfg : ICfg
{
    public string key;
    public string value;

    public WorldCfg() // 初始化　
    {
    }
    
    public string GetKey()
    {
        // Rows are keyed by their key text, which WroldCfgHelper.Init looks up in the field map
        // built from WorldRule.
        return key;
    }

    public void Init()
    {
    }
}

/// <summary>
/// Static values filled by WroldCfgHelper.Init from world config rows. Each field keeps its
/// initializer (false, 30, 500f) or its type's default until a row whose key is in the field map
/// built from this type is loaded.
/// </summary>
public class WorldRule
{
    //  此开关默认关闭
    // 是否压缩传输的网络数据
    public static bool compress_network_data = false;
    // 改名频次(秒)
    public static int player_change_name_shortLength;
    // 改名频次(小时)
    public static int player_change_name_longLength;
    // 账号长度上限
    public static int player_account_maxLength;
    // 账号长度下限
    public static int player_account_minLength;
    // 改名花费(元宝)
    public static int player_change_name;
    // 道具产生时间长度
    public static int goods_Line_Length;
    // 角色产生时间长度
    public static int role_Line_Length;
    // 二心卡初始血量
    public static int initial_HP;
    // 二心卡初始攻击力
    public static int initial_ATK;
    // 二心卡初始魔防
    public static int initial_MP;
    // 二心卡初始防御力
    public static int initial_DEF;
    // 二心卡初始闪避百分比
    public static int initial_dodge;
    // 二心卡初始冷却值
    public static int initial_coolDown;
    // 二心卡每次升级增加冷却值
    public static int initial_coolDownAdd;
    // 卡牌重复变身道具ID
    public static int card_same_transform_itemid;
    // 卡牌精华道具个数
    public static int card_same_transform_item_num;
    // 改名频次(秒)
    public static int card_change_name_shortLength;
    // 改名频次(小时)
    public static int card_change_name_longLength;
    // 改名花费(元宝)
    public static int card_change_name_cost;
    // 卡牌复活时间系数
    public static float card_revival_time_coefficient;
    // 移动端点击缩放参数
    public static float client_touch_scale_factor;
    // 移动端点击触发阀值
    public static float client_touch_valid_length = 30;
    // 移动端点击滑动缩放因子
    public static float client_touch_move_factor;
    // 相机缩放最小值
    public static int client_camera_scale_min;
    // 相机缩放最大值
    public static int client_camera_scale_max;
    // 怪物待机最小时间
    public static int monster_idle_minTime;
    // 怪物待机最大时间
    public static int monster_idle_maxTime;
    // 玩家机器人创建死亡CD
    public static int playerAI_Create_CD;
    // 单人死亡挑战赛等待时间
    public static double info_dead_needTime;
    // 单人创建挑战赛等待时间
    public static double info_create_needTime;
    // 组队奖励有效范围
    public static double have_groupReward_distance;
    // 人物模型半径
    public static double model_radius;
    // 巡逻半径 ,单位：米
    public static double patrol_radius;
    // 场景点击CD 单位：S
    public static float scene_click_coolDown;
    // 随机使用技能的施法概率
    public static double use_skill_chance;
    // 公共技能施法前摇 单位：S
    public static double skill_front_cooling;
    // 挂机离线时间最大值
    public static int player_outside_time_max;
    // 挂机离线时间基础时间
    public static int player_outside_time_min;
    // 玩家获得奖励前的等待 单位：s
    public static int guaji_getreward_time;
    // 多少时间内的奖励可以显示(s)
    public static float can_show_reward;
    // 主线任务检测点mis_patrol_path任务会在指定巡回点等待60s后开始寻路
    public static int task_wait_speak_time;
    // 偏移数字
    public static int scene_click_offset;
    // 充值首日倍数
    public static int Topup_firsttime;
    // 瞬移CD时间 单位:分钟
    public static int switch_city_map_num;
    // 立即升级CD 单位:小时
    public static int Immediately_upgrade_cd_cost;
    // 玩家找敌等待时间  最小单位:毫秒
    public static int find_enemy_time_min;
    // 玩家找敌等待时间  最大单位:毫秒
    public static int find_enemy_time_max;
    // 战斗时间 单位:毫秒
    public static int pk_fightTime;
    // 找敌花费
    public static int pvp_find_enemy_cost;
    // 重新匹配
    public static int repeat_match_cost;
    // 世界Boss
    public static int world_boss_clear_time_cost;
    public static string world_boss_bossPoint;
    public static string world_boss_myPoint;
    public static int world_boss_hp;
    public static int world_boss_start_time1;
    public static int world_boss_start_time2;
    // 福利补签天数
    public static int welfare_buqian_days;
    // 福利补签花费
    public static int welfare_buqian_cost;
    public static int welfare_days_reward1;
    public static int welfare_days_reward2;
    public static int welfare_days_reward3;
    // 月卡每次领取
    public static int welfare_month_card_once_get;
    // 月卡ID
    public static int welfare_month_card_id;
    // 至尊每次领取
    public static int welfare_superme_card_once_get;
    // 至尊ID
    public static int welfare_superme_card_id;
    public static int welfare_novice_reward;
    public static string welfare_topup_1_start_time;
    public static string welfare_topup_1_end_time;
    public static string welfare_topup_2_start_time;
    public static string welfare_topup_2_end_time;
    public static string welfare_cost_1_start_time;
    public static string welfare_cost_1_end_time;
    public static string welfare_cost_2_start_time;
    public static string welfare_cost_2_end_time;
    public static string welfare_festvial_1_start_time;
    public static string welfare_festvial_1_end_time;
    public static string welfare_festvial_2_start_time;
    public static string welfare_festvial_2_end_time;

    public static string shop_guide_refresh_time;
    public static int id_guide_card_hjms;

    public static int country_city_team_max_num;
    public static int country_city_reduce_time;
    public static int country_city_produce_time;
    public static int country_city_destroy_time;
    public static int country_city_CallAttack_max_num;
    public static int country_call_attack_item_id;
    public static int not_login_game_days;

    /// <summary>
    /// These two have non-zero initializers, so they stay at 500 when no config row sets them.
    /// </summary>
    public static float ios_transaction_time = 500f;
    public static float apple_sdk_verify_time = 500f;
}

public class Point2
{
    public int x;
    public int y;
    public Point2() { }
    public Point2(int mX, int mY) { x = mX; y = mY; }
}


public class Point3
{
    public int x;
    public int y;
    public int z;
    public Point3() { }
    public Point3(int mX, int mY, int mZ) { x = mX; y = mY; z = mZ; }
}


public class IdNum
{
    public int id;
    public int num;
}

public class CoinRate
{
    public int times;
    public int rate;
}


//////////////////////////////////////// 配置文件解析
/// <summary>
/// 世界配置
/// </summary>
public class WroldCfgHelper : BaseCfgHelper<WroldCfgHelper, WorldCfg>
{
    public WroldCfgHelper() { }

    protected override void Init()
    {
        // Builds a field map for WorldRule. For each loaded row whose key is in it, the row's
        // value text is converted by DataSynHelper.ToObject to that field's type and then
        // assigned.
        var fieldInfoMap = ClassInfo.FileInfoMap(typeof(WorldRule));
        cfgList.ForEach((cfg) =>
        {
            // 如果是世界配置的参数
            if (fieldInfoMap.ContainsKey(cfg.key))
            {
                var fieldInfo = (IFieldFromJson)fieldInfoMap[cfg.key];
                // 解析成根据类型从Json解析出对象
                var value = DataSynHelper.ToObject(cfg.value, fieldInfo.GetFiledInfo().FieldType);
                try
                {
                    // For a static field, FieldInfo.SetValue ignores the target object, so passing
                    // cfg.key still sets WorldRule's field. If the converted value does not fit
                    // the field type, SetValue throws, and the row is logged without stopping the
                    // loop.
                    fieldInfo.GetFiledInfo().SetValue(cfg.key, value);
                }
                catch (Exception)
                {
                    // Logs the key and the converted value; the field keeps its earlier value.
                    OutLog.LogError("WorldCfg解析报错,Key:", cfg.key, "，Value:", value);
                }
            }
        });
    }
}

/// <summary>
/// 全服居民掉落
/// </summary>
public class DamageCfg : ICfg
{
    public int id;
    public int bossDamage;
    public string rewardArr;
    public int dropId;

    //奖励列表
    public List<ItemData> RewardItem = new List<ItemData>();
    public List<int> RewardCard = new List<int>();

    public DamageCfg() 
    {
    }

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
        // This row's reward text is in rewardArr, so the same parsing fills the lists from a
        // different field.
        StringUtil.ToReward(rewardArr,ref RewardItem, ref RewardCard);
    }
}
/// <summary>
/// Declares no constructor, so unlike DamageRewardCfgHelper it never calls AnalysisConfig itself.
/// </summary>
public class DamageCfgHelper : BaseCfgHelper<DamageCfgHelper, DamageCfg>
{

}

public class DamageRewardCfg : ICfg
{
    public int id;
    public int num;
    public string damageReward;

    //奖励列表
    public List<ItemData> RewardItem = new List<ItemData>();
    public List<int> RewardCard = new List<int>();

    public DamageRewardCfg()
    {

    }

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
        StringUtil.ToReward(damageReward,ref RewardItem, ref RewardCard);
    }
}
public class DamageRewardCfgHelper : BaseCfgHelper<DamageRewardCfgHelper, DamageRewardCfg>
{
    public DamageRewardCfgHelper()
    {
        // Loads its table on construction through ConfigRule.DamageReward.
        AnalysisConfig(ConfigRule.DamageReward);
    }
}
/// <summary>
/// 世界boss配置
/// </summary>
public class WorldBossCfg : ICfg
{
    public int id;
    public int monsterId;
    public int bossLevel;
    public int bossType;
    public int bossHp;
    public int mapID;
    public string lastKillerReward;

    //奖励列表
    public List<ItemData> RewardItem = new List<ItemData>();
    public List<int> RewardCard = new List<int>();

    public WorldBossCfg()
    {

    }

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
        // The last-killer reward string is parsed into RewardItem and RewardCard.
        StringUtil.ToReward(lastKillerReward,ref RewardItem, ref RewardCard);
    }
}

public class WorldBossCfgHelper : BaseCfgHelper<WorldBossCfgHelper, WorldBossCfg>
{

}
