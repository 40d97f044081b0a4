/*
 * Finds map points by id or by type and turns them into world positions. Most lookups are limited
 * to the map in UIMainCityDataMgr's building data. Some lookups add random offsets or pick a
 * random match. Index spreads out monsters across calls, and CurrentMyPos caches the own country
 * point.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using battle;

public class MapPosCfgHelper : BaseCfgHelper<MapPosCfgHelper, MapPosCfg>
{
    /// <summary>
    /// Counter for GetMonsterPosition; it starts at 1 and this class only increments it.
    /// </summary>
    public int Index = 1;

    public int CurrentMyPos = 0;


    public MapPosCfgHelper()
    {
        AnalysisConfig(ConfigRule.MapPos);
    }



    public Vector3 GetMainCityPosition()
    {
        return GetCfg(PosType.MainCity).position;
    }

    public int GetMainCityPositionID()
    {
        return GetCfg(PosType.MainCity).id;
    }

    public int GetHotelPositionID()
    {
        return GetCfg(PosType.Hotel).id;
    }


    internal Vector3 GetPosition(int id)
    {
        MapPosCfg cfg = GetCfg(id);
        // An unknown id falls back to the hotel point of the current map.
        if (cfg == null)
        {
            return GetCfg(PosType.Hotel).position;
        }
        else
        {
            // Task_Many points get jitter. Forward is 0 or 0.5. Sideways is ±1 plus a quarter step
            // between -0.5 and 0.5. Example: rolls 1, 1, 2 give forward 0.5 and right -1 + 0.5 =
            // -0.5.
            if (cfg.type == PosType.Task_Many)
            {
                return cfg.position + Vector3.forward * ((float)UnityEngine.Random.Range(0, 2) / 2) + Vector3.right * (Mathf.Pow(-1, UnityEngine.Random.Range(0, 2)) + (float)UnityEngine.Random.Range(-2, 3) / 4);
            }

            return cfg.position;
        }
    }

    internal Vector3 GetMonsterPosition(int posId)
    {
        MapPosCfg cfg = GetCfg(posId);
        // Integer Index/2 and the alternating sign give offsets of 0, then 0.35 left, 0.35 right,
        // 0.7 left, and so on.
        Vector3 v3 = cfg.position + (Index / 2) * Vector3.left * Mathf.Pow(-1, Index) * 0.35f;
        Index++;
        return v3;
    }

    internal MapPosCfg GetMonsterTaskPosition(int monsterID)
    {
        MonsterCfg monster = MonsterCfgHelper.instance.GetCfg(monsterID);

        // Monsters that exist and are not of Mission type use Task_Boss points. Unknown or Mission
        // monsters use Task_Many points.
        List<MapPosCfg> list;
        //据点任务
        if (monster != null && monster.type != MonsterType.Mission)
            list = cfgList.FindAll(a => a.type == PosType.Task_Boss && a.mapId == UIMainCityDataMgr.instance.buildingData.mapId);
        //主线任务
        else
            list = cfgList.FindAll(a => a.type == PosType.Task_Many && a.mapId == UIMainCityDataMgr.instance.buildingData.mapId);

        return list[UnityEngine.Random.Range(0, list.Count)];
    }

    /// <summary>
    /// 根据地图ID查找点位
    /// </summary>
    internal MapPosCfg GetCfg(PosType type)
    {
        // World boss points match by type on any map. Other types match on the current building
        // map.
        if (type == PosType.WorldBoss_BossPoint || type == PosType.WorldBoss_MyPoint)
        {
            return cfgList.Find(a => a.type == type);
        }
        else
        {
            int mapID = UIMainCityDataMgr.instance.buildingData.mapId;
            return cfgList.Find(a => a.mapId == mapID && a.type == type);
        }
    }

    internal int GetCavePositionID()
    {
        return GetCfg(PosType.Task_Find).id;
    }

    /// <summary>
    /// 随机获取当前场景巡逻点
    /// </summary>
    internal Vector3 GetParrol()
    {
        List<MapPosCfg> list = cfgList.FindAll(a => a.mapId == UIMainCityDataMgr.instance.buildingData.mapId && a.type == PosType.Hook);
        return list[UnityEngine.Random.Range(0, list.Count)].position;
    }

    internal int GetBossPositionID()
    {
        return GetCfg(PosType.WorldBoss_BossPoint).id;
    }

    internal int GetMyPositionID()
    {
        return GetCfg(PosType.WorldBoss_MyPoint).id;
    }

    internal int GetPkPositionID()
    {
        return cfgList.Find(a => a.type == PosType.PKAttackPoint && a.mapId == PKBattleDataMgr.instance.matchedData.mapId).id;
    }

    internal int GetMyCountry()
    {
        // A value of 0 means the point is not looked up yet; the first CountryAttck id is then
        // stored.
        if (CurrentMyPos == 0)
            return CurrentMyPos = cfgList.Find(a => a.type == PosType.CountryAttck).id;

        return CurrentMyPos;
    }

    internal int GetEnemyCountry(int wave)
    {
        // Wave is added to the enum's integer value, so wave 0 matches CountryAttck itself.
        return cfgList.Find(a => (int)a.type == (int)PosType.CountryAttck + wave).id;
    }

    internal int GetPkHotelPositionID()
    {
        // Uses UIMainCityUtil's current map, not the building data map.
        return cfgList.Find(a => a.type == PosType.Hotel && a.mapId == UIMainCityUtil.instance.CurrentMapID).id;
    }
}
