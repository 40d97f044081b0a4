/// <summary>
/// Wires the level-up button. It shows a confirmation that sends BuildingUpgrade only when honor
/// and gold cover the panel's costs and the level is below the palace level. The checks
/// short-circuit, so each runs only if the one before it passed.
/// </summary>
public class UIBuildLevelTipsLogic : UIBaseLogic<UIBuildUpLevelTipsPanel>
{

    protected override void InitPanel()
    {
        panel.OnLevelUp = go =>
        {
            if(UIBagUtil.CheckMoneyEnough(MoneyType.Honor, panel.NeedGlory, true)
                && UIBagUtil.CheckMoneyEnough(MoneyType.Gold,panel.NeedGold,true)
                && panel.level < PureSingleton<UIMainCityDataMgr>.instance.buildingData.BuildingLevel[BuildingType.Palace])
            {
                UIDialog.ShowTwoBtn(Language.text("ui_ugrade_tips"), () => UIBuildingRequest.BuildingUpgrade(panel.type), null);
            }
        };
    }
}
