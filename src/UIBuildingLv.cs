/*
 * Places the level-up marker above a building's model and decides whether its upgrade arrow shows.
 * Change binds the building entry and finds the PART_BuildUpLv child. It sets that child active
 * only when the building is not upgrading, is below the last config row, is not capped by the
 * palace level, and the player has the honor and gold the current row asks for. Update then maps
 * the model's ModelTop point from the main camera into the UI camera each frame.
 */
using UnityEngine;

public class UIBuildingLv : MonoBehaviour {

    private UIBuildingItem item;
    private GameObject lvup;

    private int NeedMoney;
    private int NeedGroly;

    /// <summary>
    /// Set in every handled case of Change; a type outside those cases reuses the value and the
    /// costs from the previous call.
    /// </summary>
    bool isHide = false;
    /// <summary>
    /// Palace level, read in Change and compared with the other buildings' config ids.
    /// </summary>
    int mainLevel;

	// Update is called once per frame
	public void Update () {
       
        //返回一个Screen space中的向量
        if (Camera.main != null)
        {
            // item is null until Change runs, so Change must come before the first Update with a
            // main camera, or the marker destroys itself; it also goes away once item or item.go
            // is null.
            if (item == null || item.go == null)
            {
                Destroy(this.gameObject);
                return;
            }
            Vector3 vv = Camera.main.WorldToScreenPoint(item.ModelTop.position);
            vv.z = 0;
           
            vv = UICamera.mainCamera.ScreenToWorldPoint(vv);
            this.transform.position = vv;
        }
	}
    public void Change(BuildingType type)
    {
       mainLevel = UIMainCityDataMgr.instance.buildingData.BuildingLevel[BuildingType.Palace];
      
      item = MainSceneMgr.instance.AllBuilding[type];
      
      // Looked up again on every call, by a path that must match the marker prefab.
      lvup = GameObjectUtil.FindChildGO(this.gameObject.transform,"PART_BuildUpLv");

      // A time above zero hides the arrow without reading any config, and isHide and the costs
      // keep their old values.
      if (UIMainCityDataMgr.instance.buildingData.BuildingTime[type] > 0)
      {
          lvup.SetActive(false);
      }
      else
      {
          switch (type)
          {
              case BuildingType.Palace:

                  var palaceCfg = BaseCfgHelper<PalaceCfgHelper, PalaceCfg>.instance.GetCfg(UIMainCityDataMgr.instance.GetBuildingLv(type));
                  // A missing row logs and returns before the arrow is touched, so the arrow keeps
                  // its previous state.
                  if (palaceCfg == null)
                  {
                      OutLog.Log("PalaceCfg Id is" + UIMainCityDataMgr.instance.GetBuildingLv(type));
                      return;
                  }
                 // GetLast gives the final row; a current id at or past its id means no further
                 // upgrade.
                 var palacelastCfg = BaseCfgHelper<PalaceCfgHelper, PalaceCfg>.instance.GetLast();

                 // The palace has no palace cap: only reaching the last row hides its arrow.
                 if (palaceCfg.id >= palacelastCfg.id)
                 {
                     isHide = true;
                 }
                 else
                 {
                     isHide = false;
                     NeedGroly = palaceCfg.needHonor;
                     NeedMoney = palaceCfg.needGold;
                 }
                  break;
              case BuildingType.Ashram:

                  var ashramCfg = BaseCfgHelper<AshramCfgHelper, AshramCfg>.instance.GetCfg(UIMainCityDataMgr.instance.GetBuildingLv(type));
                  if (ashramCfg == null)
                  {
                      OutLog.Log("AshramCfg Id is" + UIMainCityDataMgr.instance.GetBuildingLv(type));
                      return;
                  }
                  var ashramlastCfg = BaseCfgHelper<AshramCfgHelper, AshramCfg>.instance.GetLast();
                  NeedGroly = ashramCfg.needHonor;
                  NeedMoney = ashramCfg.needGold;
                  // The other buildings are also capped by the palace level: with the palace at 5,
                  // an ashram row with id 5 hides the arrow, while id 4 can show it.
                  if (ashramCfg.id >= ashramlastCfg.id || ashramCfg.id == mainLevel)
                  {
                      isHide = true;
                  }
                  else
                  {
                      isHide = false;
                      NeedGroly = ashramCfg.needHonor;
                      NeedMoney = ashramCfg.needGold;
                  }
                  break;
              case BuildingType.Hoste:

                  var hostelCfg = BaseCfgHelper<HostelCfgHelper, HostelCfg>.instance.GetCfg(UIMainCityDataMgr.instance.GetBuildingLv(type));
                  if (hostelCfg == null)
                  {
                      OutLog.Log("HostelCfg Id is" + UIMainCityDataMgr.instance.GetBuildingLv(type));
                      return;
                  }
                  var hostellastCfg = BaseCfgHelper<HostelCfgHelper, HostelCfg>.instance.GetLast();
                  if (hostelCfg.id >= hostellastCfg.id || hostelCfg.id == mainLevel)
                  {
                      isHide = true;
                  }
                  else
                  {
                      isHide = false;
                      NeedGroly = hostelCfg.needHonor;
                      NeedMoney = hostelCfg.needGold;
                  }
                  break;
              case BuildingType.WareHouser:

                  var wareHouseCfg = BaseCfgHelper<WareHouseCfgHelper, WareHouseCfg>.instance.GetCfg(UIMainCityDataMgr.instance.GetBuildingLv(type));
                  if (wareHouseCfg == null)
                  {
                      OutLog.Log("WareHouseCfg Id is" + UIMainCityDataMgr.instance.GetBuildingLv(type));
                      return;
                  }
                  var warehouseLastCfg = BaseCfgHelper<WareHouseCfgHelper, WareHouseCfg>.instance.GetLast();
                  if (wareHouseCfg.id >= warehouseLastCfg.id || wareHouseCfg.id == mainLevel)
                  {
                      isHide = true;
                  }
                  else
                  {
                      isHide = false;
                      NeedGroly = wareHouseCfg.needHonor;
                      NeedMoney = wareHouseCfg.needGold;
                  }
                  break;
              case BuildingType.WorkShop:

                  var workShopCfg = BaseCfgHelper<WorkShopCfgHelper, WorkShopCfg>.instance.GetCfg(UIMainCityDataMgr.instance.GetBuildingLv(type));
                  if (workShopCfg == null)
                  {
                      OutLog.Log("WorkShopCfg Id is" + UIMainCityDataMgr.instance.GetBuildingLv(type));
                      return;
                  }
                  var workshopLastCfg = BaseCfgHelper<WorkShopCfgHelper, WorkShopCfg>.instance.GetLast();
                  if (workShopCfg.id >= workshopLastCfg.id || workShopCfg.id == mainLevel)
                  {
                      isHide = true;
                  }
                  else
                  {
                      isHide = false;
                      NeedGroly = workShopCfg.needHonor;
                      NeedMoney = workShopCfg.needGold;
                  }
                  break;
          }


          if (isHide)
          {
              lvup.SetActive(false);
          }
          else
          {
              // Both honor and gold must suffice; for example, needing 50 honor and holding 60,
              // but being short of gold, still hides the arrow.
              if (UIBagUtil.CheckMoneyEnough(MoneyType.Honor, NeedGroly, false) && UIBagUtil.CheckMoneyEnough(MoneyType.Gold, NeedMoney, false))
              {
                  lvup.SetActive(true);
              }
              else
              {
                  lvup.SetActive(false);
              }
          }
      }
    }



    
}
