/*
 * Keeps a building's name plate over its model in the scene and handles clicks on the plate.
 * Change binds the plate to a BuildingType, the scene manager and that building's entry, and
 * writes the level and name text. LateUpdate then maps the model's ModelName point from the main
 * camera through screen space into the UI camera each frame. Awake wires the coin and experience
 * icons to harvest requests and the name part to opening the building's view. The tip methods show
 * or hide the harvest area.
 */
using UnityEngine;

public class UIBuildingBrandItem : MonoBehaviour
{
    private UIBuildingItem item;
    private MainSceneMgr scene;
    private GameObject tips;
    private GameObject moneyTips;
    private GameObject expTips;

    private UILabel Name;
    private UILabel level;
    private BuildingType Type;
    void Awake()
    {
        tips = GameObjectUtil.FindChildGO(this.gameObject.transform, "HarvestPart");
        moneyTips = GameObjectUtil.FindChildGO(this.gameObject.transform, "HarvestPart/CoinIcon");
        expTips = GameObjectUtil.FindChildGO(this.gameObject.transform, "HarvestPart/EXPIcon");

        Name = GameObjectUtil.FindChildComponent<UILabel>(this.gameObject.transform, "NamePart/Label");
        level = GameObjectUtil.FindChildComponent<UILabel>(this.gameObject.transform, "NamePart/BuildLv");

        MyEventListener.Get(moneyTips).onClick = (g) =>
            {
                
                UIWorkShiopRequest.GetGold();
            };
        MyEventListener.Get(expTips).onClick = (g) =>
        {
           
            UIAshramRequest.GetEXP();
        };
        MyEventListener.Get(GameObjectUtil.FindChildGO(this.gameObject.transform,"NamePart")).onClick = (g) =>
        {
            // Clicks act only in the player's own city. Palace, hostel and warehouse post
            // Open_View at once. Workshop and ashram request info and set isActive; for the
            // workshop, GetWorkShopData opens the view when the reply arrives and resets the flag.
            if (UIMainCityUtil.instance.IsInMyCity)
            {
                switch (Type)
                {
                    case BuildingType.Palace:
                        MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Building, BuildingType.Palace);
                        break;
                    case BuildingType.Hoste:
                        MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Building, BuildingType.Hoste);
                        break;
                    case BuildingType.WorkShop:
                        UIWorkShiopRequest.GetWorkshopInfo();
                        UIWorkShopDatMgr.instance.isActive = true;
                        break;
                    case BuildingType.Ashram:
                        UIAshramRequest.GetAshramInfo();
                           UIAshramDatMgr.instance.isActive = true;
                        break;
                    case BuildingType.WareHouser:
                        MessageCenter.PostMessage(EMessage.Open_View,UIFramework.EPanelID.Building, BuildingType.WareHouser);
                        break;
                }
            }
        };
    }
    /// <summary>
    /// Runs after all Update calls, so the plate follows the building's position for this frame.
    /// scene is set only by Change, which therefore must run before this method first has to look
    /// the building up.
    /// </summary>
    void LateUpdate()
    {
       
        //返回一个Screen space中的向量
        if (Camera.main != null)
        {
            // The building may be replaced, so the item is looked up again by Type in the plate's own
            // city before giving up and destroying the plate; after a change of city it is gone.
            if (item == null || item.go == null)
            {
                item = scene.AllBuilding[Type];
                if (item == null || item.go == null)
                {
                               Destroy(this.gameObject);
                               return;
                }
     
            }
            Vector3 vv = Camera.main.WorldToScreenPoint(item.ModelName.position);
            // The main camera's depth has no meaning for the UI camera, so it is zeroed before
            // mapping back to world space.
            vv.z = 0;
            vv = UICamera.mainCamera.ScreenToWorldPoint(vv);
            this.transform.position = vv;
        }
    }
    public void Change(BuildingType type)
    {
        Type = type;
        scene = MainSceneMgr.instance;
        item = scene.AllBuilding[type];

        level.text = Language.text("UI_TopBar_Lv", UIMainCityDataMgr.instance.buildingData.BuildingLevel[type]);
        switch (type)
        {
            case BuildingType.Palace:
                Name.text = Language.text("UI_Palace_Name");
                break;
            case BuildingType.Hoste:
                Name.text = Language.text("UI_Hostel");
                break;
            case BuildingType.WareHouser:
                Name.text = Language.text("UI_WareHouse_Name");
                break;
            case BuildingType.WorkShop:
                Name.text = Language.text("UI_Workshop_Name");
                break;
            case BuildingType.Ashram:
                Name.text = Language.text("ui_ashram_name");
                break;
        }
    }
   
   
    public void OpenMoneyTip()
    {
        // Unity's overloaded == reports a destroyed component as null, so a call on a plate
        // already destroyed in LateUpdate returns here.
        if (this == null)
        {
            return;
        }
        tips.gameObject.SetActive(true);
        moneyTips.SetActive(true);
        expTips.SetActive(false);
    }
    public void OpenExpTip()
    {
        if (this == null)
        {
            return;
        }
        tips.gameObject.SetActive(true);
        moneyTips.SetActive(false);
        expTips.SetActive(true);
    }
    public void CloseTips()
    {

        tips.gameObject.SetActive(false);
        
    }

    /// <summary>
    /// Reruns Change with the stored type so the name and level text are fetched again in the new
    /// language.
    /// </summary>
    internal void LanguageOnChange()
    {
        Change(Type);
    }
}
