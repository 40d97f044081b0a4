/// <summary>
/// Keeps the current popup config and walks a chain of configs through nextStep. A config with no
/// reward opens the popup at once; one with a reward first sends a reward request. The reward
/// message subscribed in the constructor then opens the panel, or only refreshes it when Next has
/// set isShowing. Next needs a non-null CurrentData, and it refreshes the panel when the chain ends
/// or the next step has no reward.
/// </summary>
public class UIPopupDataMgr : PureSingleton<UIPopupDataMgr>
{
    private bool isShowing = false;
    internal PopupCfg CurrentData;

    public UIPopupDataMgr()
    {
        MessageCenter.AddMessage(EMessage.MainCity_OnGetEventReward, OnGetReward);
    }

    private void OnGetReward()
    {
        if(isShowing)
        {
            MessageCenter.PostMessage(EMessage.Refresh_Popup);
        }
        else
        {
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Popup);
        }
    }

    public void OpenView(PopupCfg data)
    {
        CurrentData = data;
        if (string.IsNullOrEmpty(data.reward))
        {
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Popup);
        }
        else
        {
            isShowing = false;
            UIMainCityRequest.GetReward((int)data.id); 
        }    
    }

    internal void Next()
    {
        CurrentData = BaseCfgHelper<PopupCfgHelper, PopupCfg>.instance.GetCfg(CurrentData.nextStep);
        if (CurrentData == null || string.IsNullOrEmpty(CurrentData.reward))
        {
            MessageCenter.PostMessage(EMessage.Refresh_Popup);
        }
        else
        {
            isShowing = true;
            UIMainCityRequest.GetReward((int)CurrentData.id);
        }
    }

   
}
