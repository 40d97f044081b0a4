/*
 * Connects the login panel to messaging and actions: the observer delegates add and remove message
 * handlers, and the login button connects to the chosen server and saves its name.
 */
using UnityEngine;
using UIFramework;

public class UILoginLogic : UIBaseLogic<UiLoginPanel>
{
    protected override void InitPanel()
    {
        panel.AddObserver = () =>
        {
            MessageCenter.AddMessage(EMessage.Login_Close_Server_List, CloseServerList);
            MessageCenter.AddMessage(EMessage.Login_Account_Success, panel.OnLoginSuccess);

        };

        panel.RemoveObserver = () =>
        {
            MessageCenter.RemoveMessage(EMessage.Login_Close_Server_List, CloseServerList);
            MessageCenter.RemoveMessage(EMessage.Login_Account_Success, panel.OnLoginSuccess);
        };

        panel.OnLoginClick = (GameObject a) =>
          {
              var vo = PureSingleton<ServerListDataMgr>.instance.curServerVo;
              // With no server chosen, or a server in state 0, the click does nothing.
              if (vo == null || vo.state == 0)
              {
                  return;
              }
              // The connect only starts here. The saved name is what curServerVo matches first on
              // a later launch.
              GameConnect.ConnectToServer();
              //保存服务器名称
              SettingData.setting.serverName = PureSingleton<ServerListDataMgr>.instance.curServerVo.name;
              SettingData.SaveUserSetting();
          };
        panel.OnSwitchAccount = (GameObject a) =>
         {
             panel.SwitchAccount();
         };
    }

    void CloseServerList()
    {
        panel.CloseServerList();
    }
}
