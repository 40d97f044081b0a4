/*
 * Shows one country's name, story, member count and city count, with a join or leave button.
 * InitData stores the config, OnShowPanel fills the static text, and RefreshInfo fills the counts
 * from shared data and sets up the button. A join or leave request is sent only from the confirm
 * callback of a two-button dialog.
 */
using UIFramework;
using UnityEngine;

public class UIPrincipalityInforPanel : UIBasePanel
{
    CountryCfg cfg;

    UILabel name;
    UILabel memberNum;
    UILabel cityNum;
    UILabel story;

    GameObject Btn;
    UILabel btnLabel;
    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        name = GameObjectUtil.FindChildComponent<UILabel>(this.transform, "Name/Label");
        memberNum = GameObjectUtil.FindChildComponent<UILabel>(this.transform, "Panel/Part/MemberLabel");
        cityNum = GameObjectUtil.FindChildComponent<UILabel>(this.transform, "Panel/Part/MyCityLabel");
        story = GameObjectUtil.FindChildComponent<UILabel>(this.transform, "Panel/Part/PrincipStory");

        Btn = GameObjectUtil.FindChildGO(this.transform, "GetInBtn");
        btnLabel = GameObjectUtil.FindChildComponent<UILabel>(this.transform, "GetInBtn/Label");

        // A player with no country (countryId 0) is asked to join this one. Any other player is
        // asked to leave their current country, though RefreshInfo hides the button unless that
        // country is this one.
        MyEventListener.Get(Btn).onClick = (GameObject g) =>
        {
            if (PlayerData.playerVo.countryId == 0)
            {
                UIDialog.ShowTwoBtn(Language.text("UI_Join_Tips", cfg.name),
                    () => UIPrincipalityRequest.EnterCountry(cfg.id), null);
            }
            else if (PlayerData.playerVo.countryId != 0)
            {
                UIDialog.ShowTwoBtn(Language.text("UI_Exit_Tips", cfg.name),
                () => UIPrincipalityRequest.ExitCountry(), null);
            }
        };
    }
    public override void InitData(object par)
    {
        // The as cast gives null for anything that is not a CountryCfg, and OnShowPanel then reads
        // cfg.
        cfg = par as CountryCfg;
    }
    protected override void OnShowPanel()
    {
        name.text = cfg.Name;
        story.text = cfg.Stroy;
        RefreshInfo();
    }
    /// <summary>
    /// When CountryVo is null, the count labels keep their previous text and only the button is
    /// updated.
    /// </summary>
    public void RefreshInfo()
    {
        var countryVo = PureSingleton<UIPrincipalityDataMgr>.instance.CountryVo;
        if (countryVo != null)
        {
            memberNum.text = countryVo.menberNum.ToString();
            cityNum.text = countryVo.cityNum.ToString();
        }

        // The button is hidden for members of another country. It is visible to players without a
        // country and to members of this one.
        Btn.SetActive(PlayerData.playerVo.countryId == 0 || PlayerData.playerVo.countryId == cfg.id);

        if (PlayerData.playerVo.countryId == 0)
        {
            btnLabel.text = Language.text("UI_Join");
        }
        else if (PlayerData.playerVo.countryId == cfg.id)
        {
            btnLabel.text = Language.text("UI_Exit");
        }

    }
}
