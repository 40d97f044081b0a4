/*
 * Sets up the create-city panel: its create button sends a create-city request for the player's
 * country, and the panel refreshes with an int argument whenever the create-city click message
 * arrives while it observes.
 */
using UIFramework;
using UnityEngine;

public class UICreateCityLogic : UIBaseLogic<UICreateCityPanel>
{
    public UICreateCityLogic()
        : base()
    { }

    protected override void InitPanel()
    {
        panel.OnCreate = g =>
        {
            // Both currency checks must pass before the request is sent; because &&
            // short-circuits, the honor check is skipped when diamonds are short.
            if (UIBagUtil.CheckMoneyEnough(MoneyType.Diamonds, panel.NeedDomain, true) && UIBagUtil.CheckMoneyEnough(MoneyType.Honor, panel.NeedHonnr, true))
            {
                UIPrincipalityRequest.CreateCity(PlayerData.playerVo.countryId, panel.index, panel.type);
            }
        };
        panel.AddObserver = delegate
        {
            MessageCenter.AddMessage<int>(EMessage.Create_City_OnClick, panel.RefreshPanel);
        };
        panel.RemoveObserver = delegate
        {
            MessageCenter.RemoveMessage<int>(EMessage.Create_City_OnClick, panel.RefreshPanel);
        };
    }
}
