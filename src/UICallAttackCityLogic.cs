/*
 * Wires the call-attack panel so that its button first hides the panel and then sends the
 * city-attack request with the panel's country, index and city ids.
 */
using UIFramework;
using UnityEngine;

public class UICallAttackCityLogic : UIBaseLogic<UICallAttackCityPanel>
{
    public UICallAttackCityLogic()
        : base()
    {
    }

    protected override void InitPanel()
    {
        panel.OnCallAttack = g =>
        {
            MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.CallAttackCity);
            UIPrincipalityRequest.CallAtkCity(panel.countryId, panel.index, panel.cityId);
        };
    }
}
