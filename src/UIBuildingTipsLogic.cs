/// <summary>
/// Connects the building tips panel to the message hub. AddObserver subscribes each handler, and
/// RemoveObserver removes the same handler for the same message and type, so the two lists must
/// stay in step. ChangeTips listens to Building_Tips_Change, Honor_Refresh and Gold_Refresh, so
/// tips refresh on building, honor or gold changes. The int messages carry values such as the
/// building type for Building_Chanege, or 2 from the ashram manager.
/// </summary>
public class UIBuildingTipsLogic : UIBaseLogic<UBuildingTipsPanel>
{
    protected override void InitPanel()
    {
        panel.AddObserver = () =>
        {
            MessageCenter.AddMessage(EMessage.Building_Tips_Change, panel.ChangeTips);
            MessageCenter.AddMessage(EMessage.Honor_Refresh, panel.ChangeTips);
            MessageCenter.AddMessage(EMessage.Gold_Refresh, panel.ChangeTips);
            MessageCenter.AddMessage<int>(EMessage.Building_Chanege, panel.ChangeBrand);
            MessageCenter.AddMessage<CardVo>(EMessage.Building_Rest, panel.ChangeRest);
            MessageCenter.AddMessage<int>(EMessage.Building_Can_Show, panel.ChangeBrandIips);
            MessageCenter.AddMessage<int>(EMessage.Building_Hide_Tips, panel.HideTips);
            MessageCenter.AddMessage(EMessage.Map_Change, panel.CreateAll);
            MessageCenter.AddMessage(EMessage.Language_OnChange, panel.LanguageOnChange);
        };
        panel.RemoveObserver = () =>
        {
            MessageCenter.RemoveMessage(EMessage.Building_Tips_Change, panel.ChangeTips);
            MessageCenter.RemoveMessage(EMessage.Honor_Refresh, panel.ChangeTips);
            MessageCenter.RemoveMessage(EMessage.Gold_Refresh, panel.ChangeTips);
            MessageCenter.RemoveMessage<int>(EMessage.Building_Chanege, panel.ChangeBrand);
            MessageCenter.RemoveMessage<CardVo>(EMessage.Building_Rest, panel.ChangeRest);
            MessageCenter.RemoveMessage<int>(EMessage.Building_Can_Show, panel.ChangeBrandIips);
            MessageCenter.RemoveMessage<int>(EMessage.Building_Hide_Tips, panel.HideTips);
            MessageCenter.RemoveMessage(EMessage.Map_Change, panel.CreateAll);
            MessageCenter.RemoveMessage(EMessage.Language_OnChange, panel.LanguageOnChange);
        };
    }
}
