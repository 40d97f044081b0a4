/*
 * Lists the principality slots and a summary of the player's own country. Slots are built once
 * from the Grid children at bind time. On each show the summary is refreshed first, then every
 * slot is bound to the config whose id is its position plus one. The summary shows either the
 * no-country block or the member block, and member counts come from the shared CountryVo data.
 */
using UnityEngine;
using UIFramework;
using System.Collections.Generic;

public class UIPrincipalityPanel : UIBasePanel
{
    /// <summary>
    /// Copied into the click handler in AddDelegate, so it must be set before that runs.
    /// </summary>
    public UIEventListener.VoidDelegate OnEnterBigMap;

    GameObject NotPrincipality;
    GameObject HadPrincipality;

    UILabel MyPrincipalityName;
    UILabel MemberNum;
    UILabel CityNum;

    List<UIPrincipalityItem> PrincipalityList = new List<UIPrincipalityItem>();
    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.IndistinctBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.First;
    }

    protected override void OnBindPanelElements()
    {
        NotPrincipality = GameObjectUtil.FindChildGO(this.transform, "MyState/NoPrincipallity");
        HadPrincipality = GameObjectUtil.FindChildGO(this.transform, "MyState/HadPrincipallity");

        MyPrincipalityName = GameObjectUtil.FindChildComponent<UILabel>(this.transform, "MyState/HadPrincipallity/PrincipallityLabel");
        MemberNum = GameObjectUtil.FindChildComponent<UILabel>(this.transform, "MyState/HadPrincipallity/MemberLabel");
        CityNum = GameObjectUtil.FindChildComponent<UILabel>(this.transform, "MyState/HadPrincipallity/MyCityLabel");


        Transform grid = this.transform.Find("Grid");
        // Children must be named Principality1 to PrincipalityN, where N is the child count; the
        // loop starts at 1 to match those names.
        for (int i = 1; i <= grid.childCount; i++)
        {
            PrincipalityList.Add(new UIPrincipalityItem(GameObjectUtil.FindChildGO(grid, "Principality" + i)));
        }
    }
    protected override void AddDelegate()
    {
      MyEventListener.Get(GameObjectUtil.FindChildGO(this.transform, "MyState/HadPrincipallity/IntoBigMap")).onClick = OnEnterBigMap;
    }
    protected override void OnShowPanel()
    {
        RefreshCountryInfo();
        for (int i = 0; i < PrincipalityList.Count; i++)
        {
            // Slot i shows config id i + 1, so the first slot is country 1.
            PrincipalityList[i].UpdateItem(CountryCfgHelper.instance.GetCfg(i + 1));
        }
    }

    public void RefreshCountryInfo()
    {
      // Exactly one of the two blocks is visible, chosen by whether countryId is 0.
      NotPrincipality.SetActive(PlayerData.playerVo.countryId == 0);
      HadPrincipality.SetActive(PlayerData.playerVo.countryId != 0);

        if (PlayerData.playerVo.countryId == 0)
        {
            return;
        }
        CountryCfg cfg = CountryCfgHelper.instance.GetCfg(PlayerData.playerVo.countryId);
        MyPrincipalityName.text = cfg.Name;
        MemberNum.text = PureSingleton<UIPrincipalityDataMgr>.instance.CountryVo.menberNum.ToString();
        CityNum.text = PureSingleton<UIPrincipalityDataMgr>.instance.CountryVo.cityNum.ToString();
    }
}
