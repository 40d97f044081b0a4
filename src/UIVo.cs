/*
 * Plain data carriers: a player summary and a building-level record for a city map.
 * BuildingLevelData caches three derived values on first read: a building-type-to-level dictionary
 * built from the level fields, the CityMapCfg for mapId, and the PalaceCfg for level.
 */
using System.Collections.Generic;
using battle;

public class PlayerInfoVo
{
    public long playerId;
    public string name;
    public string icon;
    public int vipLevel;
    public int level;
    public bool isOnline;
    public long leaveGameTime;
}

public class BuildingLevelData
{
    public int mapId;
    public int level;
    public int hostelLevel;
    public int workShopLevel;
    public int ashramLevel;
    public int wareHouseLevel;

    private Dictionary<BuildingType, int> buildingLevel;
    public Dictionary<BuildingType, int> BuildingLevel
    {
        get
        {
            // The dictionary is built from the field values at first read. Later changes to level
            // or the other level fields do not appear in it.
            if (buildingLevel == null)
            {
                buildingLevel = new Dictionary<BuildingType, int>();
                buildingLevel.Add(BuildingType.Palace, level);
                buildingLevel.Add(BuildingType.WareHouser, wareHouseLevel);
                buildingLevel.Add(BuildingType.Hoste, hostelLevel);
                buildingLevel.Add(BuildingType.Ashram, ashramLevel);
                buildingLevel.Add(BuildingType.WorkShop, workShopLevel);
            }
            return buildingLevel;
        }
        private set
        {
            this.buildingLevel = value;
        }
    }

    private CityMapCfg currentMap;
    internal CityMapCfg CurrentMap
    {
        get
        {
            // A null lookup result is not kept, so a missing map config is looked up again on
            // every read.
            if (currentMap == null)
            {
                currentMap = BaseCfgHelper<CityMapCfgHelper, CityMapCfg>.instance.GetCfg(mapId);
            }
            return currentMap;
        }
    }

    private PalaceCfg myPalace;
    internal PalaceCfg MyPalace
    {
        get
        {
            if (myPalace == null)
            {
                // The palace config row is keyed by the main level field.
                myPalace = BaseCfgHelper<PalaceCfgHelper, PalaceCfg>.instance.GetCfg(level);
            }
            return myPalace;
        }
    }
}
