/*
 * Shows a large scrollable grid map of cities and capitals, plus a status block for the player's
 * own city or an ongoing siege call. Dragging moves the SroryMap texture within clamped bounds.
 * When a drag ends, the panel works out the grid cell at the screen centre, shows only the city
 * items in that cell's group, and requests the cells it has not yet built; the reply comes back
 * through OnDragMap. Items are children of SroryMap, so they move with it, and AllCity keeps one
 * item per cell index across shows. InitData must run before OnShowPanel, because the show centres
 * the map on the index it stores.
 */
using System;
using System.Collections.Generic;
using UIFramework;
using UnityEngine;
public class UIMaxMapPanel : UIBasePanel
{
    #region public
    /// <summary>
    /// These are set from outside. AddDelegate copies their current values into the click handlers,
    /// so they must be assigned before AddDelegate runs; later changes to the fields are not seen
    /// by the buttons.
    /// </summary>
    public UIEventListener.VoidDelegate OnLookTeam;
    public UIEventListener.VoidDelegate OnAttack;
    public UIEventListener.VoidDelegate OnGetReward;
    #endregion
    #region priavte
    /// <summary>
    /// 当前中心点
    /// </summary>
    int CurrentIndex;

    GameObject MyState_City;
    UILabel MyCityName;
    UILabel NextTime;
    UITexture MyCityIcon;

    GameObject MyState_Call;
    UITexture AtkCityIcon;
    UILabel AtkCityName;
    UILabel AtkTime;
    UILabel AtkTeamNum;
    GameObject AttackBtn;

    GameObject GetRewardBtn;

    internal UIMapMenuView mapMenuView;
    GameObject SroryMap;
    /// <summary>
    /// 宽
    /// </summary>
    int Width;
    /// <summary>
    ///高
    /// </summary>
    int Height;

    /// <summary>
    /// One item per capital. They are built from the country config on the first show and kept for
    /// later shows.
    /// </summary>
    internal List<UIPrincipalityCountryItem> AllCountry = new List<UIPrincipalityCountryItem>();
    /// <summary>
    /// City items are keyed by map cell index (cityIndex), not by cityId. When data for the same
    /// cell arrives again, the existing item is updated instead of a new one being built.
    /// </summary>
    Dictionary<int, UIPrincipalityCityItem> AllCity = new Dictionary<int, UIPrincipalityCityItem>();

    GameObject PART_Capital;
    GameObject PART_City;
    #endregion

    #region 生命周期
    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.TransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.First;
    }

    protected override void OnBindPanelElements()
    {
        SroryMap = GameObjectUtil.FindChildGO(this.transform, "MapAndEnter/SroryMap");
        // The texture's pixel size is read once here and used as the map extent when clamping
        // drags.
        UIWidget map = SroryMap.GetComponent<UITexture>();
        Width = map.width;
        Height = map.height;

        MyState_City = GameObjectUtil.FindChildGO(this.transform, "MyState/MyCity");
        MyCityName = GameObjectUtil.FindChildComponent<UILabel>(this.transform, "MyState/MyCity/MyCityLabel");
        MyCityIcon = GameObjectUtil.FindChildComponent<UITexture>(this.transform, "MyState/MyCity/MyCityIcon/Texture");
        NextTime = GameObjectUtil.FindChildComponent<UILabel>(this.transform, "MyState/MyCity/NextTime/NumLabel");

        MyState_Call = GameObjectUtil.FindChildGO(this.transform, "MyState/CallSiege");
        AtkCityIcon = GameObjectUtil.FindChildComponent<UITexture>(this.transform, "MyState/CallSiege/AttackCityIcon/Texture");
        AtkCityName = GameObjectUtil.FindChildComponent<UILabel>(this.transform, "MyState/CallSiege/AttackCityLabel");
        AtkTeamNum = GameObjectUtil.FindChildComponent<UILabel>(this.transform, "MyState/CallSiege/TeamLabel");
        AtkTime = GameObjectUtil.FindChildComponent<UILabel>(this.transform, "MyState/CallSiege/AttackTime/NumLabel");
        AttackBtn = GameObjectUtil.FindChild(MyState_Call, "AttackBtn");

        GetRewardBtn = GameObjectUtil.FindChildGO(this.transform, "MyState/MyCity/GetReward");
        mapMenuView = new UIMapMenuView(GameObjectUtil.FindChildGO(this.transform, "MapMenu"));
    }
    protected override void AddDelegate()
    {
        MyEventListener.Get(SroryMap).onDrag = MapOnDrag;
        MyEventListener.Get(SroryMap).onDragOver = MapDragOver;

        MyEventListener.Get(GameObjectUtil.FindChildGO(this.transform, "MyState/CallSiege/SetTeam")).onClick = OnLookTeam;
        MyEventListener.Get(AttackBtn).onClick = OnAttack;
        MyEventListener.Get(GetRewardBtn).onClick = OnGetReward;
    }

    internal void MapDragOver(GameObject go)
    {
        float x = SroryMap.transform.localPosition.x;
        float y = SroryMap.transform.localPosition.y;

        // Turns the map offset back into the cell now at screen centre. Offset -450 gives 24.5, so
        // cell 24 on each axis; offset -500 gives 25, so cell 25.
        x = -(x / 100) + 20f;
        y = -(y / 100) + 20f;

        // Row-major cell index, row times LineLengh plus column. The (int) casts truncate toward
        // zero, so for positive values a fractional cell rounds down.
        int temp = (int)y * UIPrincipalityUtil.LineLengh + (int)x;

        // The returned list is edited below, so after this point it no longer holds the whole
        // group.
        List<int> thisGroup = UIPrincipalityUtil.GetGroup(temp);

        // Hides every cached city outside the centre cell's group and shows those inside it.
        AllCity.ForEach(a => a.Value.go.SetActive(thisGroup.Contains(a.Key)));

        // Walks backwards so that RemoveAt does not shift entries that have not been checked yet.
        // What remains are the cells of the group that have no item yet.
        for (int i = thisGroup.Count - 1; i >= 0; i--)
        {
            if (AllCity.ContainsKey(thisGroup[i]))
            {
                thisGroup.RemoveAt(i);
            }
        }

        // A request is sent only when some cells are missing, so dragging within an already loaded
        // group sends nothing.
        if (thisGroup.Count > 0)
        {
            UIPrincipalityRequest.DragMap(thisGroup);
        }
    }
    /// <summary>
    /// Called for each drag movement. The delta is added to the current offset, and SetMapPosition
    /// clamps the result.
    /// </summary>
    internal void MapOnDrag(GameObject go, Vector2 delta)
    {
        float afterX = SroryMap.transform.localPosition.x + delta.x;
        float afterY = SroryMap.transform.localPosition.y + delta.y;

        SetMapPosition(afterX, afterY);
    }

    /// <summary>
    /// Keeps the map covering the view. With a map 4000 wide and a visible width of 1334, x is held
    /// between -1333 and 1333, so neither map edge can move inside the screen. The vertical offset
    /// is clamped to a symmetric range in the same way.
    /// </summary>
    private void SetMapPosition(float afterX, float afterY)
    {
        Vector2 visualSize = CameraUtil.GetCurrentSize(true);
        if (afterX >= (Width - visualSize.x) / 2)
        {
            afterX = (Width - visualSize.x) / 2;
        }
        if (afterX <= (visualSize.x - Width) / 2)
        {
            afterX = (visualSize.x - Width) / 2;
        }
        if (afterY >= (Width - visualSize.y) / 2)
        {
            afterY = (Width - visualSize.y) / 2;
        }
        if (afterY <= (visualSize.y - Width) / 2)
        {
            afterY = (visualSize.y - Width) / 2;
        }
        SroryMap.transform.localPosition = new Vector3(afterX, afterY);
    }

    /// <summary>
    /// Inverse of SetItemPosition: the map is placed at the negative of the cell's item position,
    /// which puts that cell at the centre. Column 24 gives x = -(24 - 19.5) * 100 = -450, which
    /// MapDragOver maps back to column 24. The result is still clamped, so cells near the map edge
    /// cannot be fully centred.
    /// </summary>
    public void GoToIndex(int index)
    {
        float x = -((index % UIPrincipalityUtil.LineLengh) - 19.5f) * 100;
        float y = -((index / UIPrincipalityUtil.LineLengh) - 19.5f) * 100;
        SetMapPosition(x, y);
    }

    /// <summary>
    /// The parameter must be a boxed int; the unboxing cast throws for anything else, including
    /// null.
    /// </summary>
    public override void InitData(object par)
    {
        CurrentIndex = (int)par;
    }
    /// <summary>
    /// The waiting indicator covers the whole rebuild. Selections left from a previous show are
    /// cleared before any items are updated.
    /// </summary>
    protected override void OnShowPanel()
    {
        UIPanelWaiting.Show();

        AllCity.ForEach(a => a.Value.Selected(false));

        mapMenuView.HideView();
        GoToIndex(CurrentIndex);

        CreateAllCity();
        // Countries come from static config, so they are built only on the first show.
        if (AllCountry.Count == 0)
        {
            CreateAllCountry();
        }
        RefreshMyState();
        UIPanelWaiting.Hide();
    }

    /// <summary>
    /// Hides both status blocks, then shows at most one of them. The own-city block appears when
    /// there is a defended city and no siege teams, the siege-call block when teams are recorded,
    /// and neither when defenCity is 0.
    /// </summary>
    internal void RefreshMyState()
    {
        MyState_Call.SetActive(false);
        MyState_City.SetActive(false);
        UIPrincipalityNetVo.EnterBigMapSVo cityData = PureSingleton<UIPrincipalityDataMgr>.instance.BigMapData;
        if (cityData.defenCity != 0 && cityData.ranksNum == 0)
        {

            MyState_City.SetActive(true);
            MyCityName.text = UIPrincipalityUtil.GetCityName(cityData.defenCity);
            UIPrincipalityNetVo.CityVo city = cityData.cityList.Find(a => a.cityId == cityData.defenCity);
            // If the city id is missing from cityList, this logs and returns. The block stays
            // shown, but its icon and countdown are not set and the map menu is not hidden.
            if (city == null)
            {
                OutLog.Log("My CityId Is Null,The Id Is " + cityData.defenCity);
                return;
            }
            MyCityIcon.mainTexture = AssetMgr.LoadIcon(UIPrincipalityUtil.GetCityIcon(city.cityType, PlayerData.playerVo.countryId));
            // If finishTime is still in the future, a one-second loop counts it down and the
            // reward button stays grey. Otherwise the label is set from the current server time
            // itself and the button gets its normal colour.
            if (cityData.finishTime != 0 && cityData.finishTime - TimerManager.serviceTime > 0)
            {
                NextTime.text = TimerUtils.GetTimeDifference(cityData.finishTime, true);
                TimerManager.instance.DoLoop(1000, CheckTime, true);
                ColorUtil.Gray(GetRewardBtn, true);
            }
            else
            {
                NextTime.text = TimerUtils.GetTimeDifference(TimerManager.serviceTime, true); ;
                ColorUtil.Colour(GetRewardBtn);
            }
        }
        else if (cityData.defenCity != 0 && cityData.ranksNum != 0)
        {
            MyState_Call.SetActive(true);
            var city = cityData.cityList.Find(a => a.cityId == cityData.defenCity);
            if (city == null)
            {
                OutLog.Log("My CityId Is Null,The Id Is " + cityData.defenCity);
                return;
            }
            AtkCityIcon.mainTexture = AssetMgr.LoadIcon(UIPrincipalityUtil.GetCityIcon(cityData.cityType, city.countryId));
            AtkCityName.text = UIPrincipalityUtil.GetCityName(cityData.defenCity);
            // Shows the number of joined teams against the configured maximum for a siege call.
            AtkTeamNum.text = TextUtil.GetProgressText((object)cityData.ranksNum, (object)WorldRule.country_city_CallAttack_max_num, false);
            if (cityData.endTime != 0 && cityData.endTime - TimerManager.serviceTime > 0)
            {
                AtkTime.text = TimerUtils.GetTimeDifference(cityData.endTime, true);
                TimerManager.instance.DoLoop(1000, CheckTime2, true);
            }
            else
            {
                AtkTime.text = TimerUtils.GetTimeDifference(TimerManager.serviceTime, true);
            }

            // Only the player whose guid matches playeId gets the attack button; everyone else
            // sees the block without it.
            AttackBtn.SetActive(PlayerData.playerVo.guid == cityData.playeId);
        }
        mapMenuView.HideView();
    }

    /// <summary>
    /// Once endTime passes, this stops its own loop, clears the siege fields in the shared
    /// BigMapData and re-runs RefreshMyState. Because defenCity is now 0, both status blocks end up
    /// hidden.
    /// </summary>
    private void CheckTime2()
    {
        if (PureSingleton<UIPrincipalityDataMgr>.instance.BigMapData.endTime - TimerManager.serviceTime > 0)
        {
            AtkTime.text = TimerUtils.GetTimeDifference(PureSingleton<UIPrincipalityDataMgr>.instance.BigMapData.endTime, true);
        }
        else
        {
            AtkTime.text = TimerUtils.GetTimeDifference(TimerManager.serviceTime, true); ;

            TimerManager.instance.RemoveHandler(CheckTime2);

            PureSingleton<UIPrincipalityDataMgr>.instance.BigMapData.defenCity = 0;
            PureSingleton<UIPrincipalityDataMgr>.instance.BigMapData.ranksNum = 0;
            PureSingleton<UIPrincipalityDataMgr>.instance.BigMapData.endTime = 0;

            RefreshMyState();
        }
    }

    /// <summary>
    /// Ticks the own-city countdown. On expiry it colours the reward button and removes itself, and
    /// the block stays visible.
    /// </summary>
    private void CheckTime()
    {
        if (PureSingleton<UIPrincipalityDataMgr>.instance.BigMapData.finishTime - TimerManager.serviceTime > 0)
        {
            NextTime.text = TimerUtils.GetTimeDifference(PureSingleton<UIPrincipalityDataMgr>.instance.BigMapData.finishTime, true);
        }
        else
        {
            NextTime.text = TimerUtils.GetTimeDifference(TimerManager.serviceTime, true); ;
            ColorUtil.Colour(GetRewardBtn);
            TimerManager.instance.RemoveHandler(CheckTime);
        }
    }

    private void CreateAllCountry()
    {
        List<CountryCfg> cfgList = CountryCfgHelper.instance.GetAllCfg();
        for (int i = 0; i < cfgList.Count; i++)
        {
            CreateCountry(cfgList[i]);
        }
    }
    /// <summary>
    /// The prefab is loaded on first use and cached in PART_Capital. Each instance is parented to
    /// SroryMap so that it scrolls with the map.
    /// </summary>
    private void CreateCountry(CountryCfg countryCfg)
    {
        if (PART_Capital == null)
        {
            PART_Capital = AssetMgr.LoadUIPrefab("UI_Principality/PART_Capital");
        }
        GameObject item = GameObjectUtil.AddChild(SroryMap, PART_Capital);
        UIPrincipalityCountryItem uItem = new UIPrincipalityCountryItem(item);
        uItem.UpdateItem(countryCfg);
        SetItemPosition(item.transform, countryCfg.position);
        AllCountry.Add(uItem);
    }

    /// <summary>
    /// Converts a cell index to a local position: column and row are offset by 19.5 and scaled by
    /// 100. Column 24 lands at x = 450, and columns 19 and 20 sit at -50 and 50, either side of the
    /// map origin.
    /// </summary>
    private void SetItemPosition(Transform item, int position)
    {
        float   x = ((position % UIPrincipalityUtil.LineLengh) - 19.5f) * 100;
        float   y = ((position / UIPrincipalityUtil.LineLengh) - 19.5f) * 100;
        item.localPosition = new Vector3(x,y);
    }

    /// <summary>
    /// Builds or updates an item for every city in the current BigMapData. Cells that already have
    /// an item are updated rather than duplicated.
    /// </summary>
    private void CreateAllCity()
    {
        List<UIPrincipalityNetVo.CityVo> cityList = PureSingleton<UIPrincipalityDataMgr>.instance.BigMapData.cityList;
        for (int i = 0; i < cityList.Count; i++)
        {
            if (AllCity.ContainsKey(cityList[i].cityIndex))
            {
                AllCity[cityList[i].cityIndex].UpdateItem(cityList[i]);
            }
            else
            {
                CreateCityIcon(cityList[i]);
            }
        }
    }

    /// <summary>
    /// Callers check AllCity before calling this, because Dictionary.Add throws on a cell index
    /// that is already present.
    /// </summary>
    private void CreateCityIcon(UIPrincipalityNetVo.CityVo data)
    {
        if (PART_City == null)
        {
            PART_City = AssetMgr.LoadUIPrefab("UI_Principality/PART_City");
        }
        GameObject item = GameObjectUtil.AddChild(SroryMap, PART_City);
        UIPrincipalityCityItem uItem = new UIPrincipalityCityItem(item);
        uItem.UpdateItem(data);
        SetItemPosition(item.transform, data.cityIndex);
        AllCity.Add(data.cityIndex, uItem);
    }

    /// <summary>
    /// Handles the reply to the DragMap request, using the same create-or-update rule as
    /// CreateAllCity.
    /// </summary>
    internal void OnDragMap(List<UIPrincipalityNetVo.CityVo> cityList)
    {
        for (int i = 0; i < cityList.Count; i++)
        {
            if (AllCity.ContainsKey(cityList[i].cityIndex))
            {
                AllCity[cityList[i].cityIndex].UpdateItem(cityList[i]);
            }
            else
            {
                CreateCityIcon(cityList[i]);
            }
        }
    }
    protected override void OnHidePanel()
    {
        RemoveHandler();
    }
    void OnDestroy()
    {
        RemoveHandler();
    }
    /// <summary>
    /// Called on hide and on destroy, so no countdown keeps writing to the labels of a hidden or
    /// destroyed panel.
    /// </summary>
    private void RemoveHandler()
    {
        TimerManager.instance.RemoveHandler(CheckTime);
        TimerManager.instance.RemoveHandler(CheckTime2);
    }
    /// <summary>
    /// Unlike OnCityChange, this also refreshes the status block after updating the city's item.
    /// </summary>
    internal void OnCreateCity(UIPrincipalityNetVo.CityVo city)
    {
        OnCityChange(city);
        RefreshMyState();
    }
    internal void OnCityChange(UIPrincipalityNetVo.CityVo city)
    {
        if (AllCity.ContainsKey(city.cityIndex))
        {
            AllCity[city.cityIndex].UpdateItem(city);
        }
        else
        {
            CreateCityIcon(city);
        }
        mapMenuView.HideView();
    }

    /// <summary>
    /// Clears every highlight first, so at most one city is selected. When isAllFalse is true, the
    /// method only clears, and city is never read.
    /// </summary>
    internal void ChoseCity(UIPrincipalityNetVo.CityVo city, bool isAllFalse)
    {
        AllCity.ForEach(a => a.Value.Selected(false));
        if (!isAllFalse && AllCity.ContainsKey(city.cityIndex))
        {
            AllCity[city.cityIndex].Selected(true);
        }
    } 
    #endregion
}
