/*
 * Static senders for role-module commands over GameSocket, whose replies come back through
 * UIRoleReception. Some calls show the waiting overlay, which the matching reply case hides.
 * PingSendTime is shared with the ping reply case to count unanswered pings.
 */
using UIRoleNetVo;
using UnityEngine;

public class UIRoleRequest
{
    /// <summary>
    /// Raised only by pings sent during play and reset to 0 by each ping reply.
    /// </summary>
    public static int PingSendTime = 0;

    public static void ResetConnect()
    {
        UIWaiting.Show();
        ChongLianCVo vo = new ChongLianCVo();
        vo.playerId = PlayerData.playerVo.guid;
        GameSocket.SendMessage(ENetModule.ROLE, (int)ERoleCmd.CHONG_LIAN, vo);
    }

    
    public static void CreateRole(int cardId, string icon, string name)
    {
        CreatePlayerCVo vo = new CreatePlayerCVo();
        vo.startCardId = cardId;
        vo.icon = icon;
        vo.name = name;
        GameSocket.SendMessage(ENetModule.ROLE, (int)ERoleCmd.CREATE_PLAYER, vo);
        UIWaiting.Show();
    }


    public static void Ping()
    {
        GameSocket.SendMessage(ENetModule.ROLE, (int)ERoleCmd.PING);
        if (PureSingleton<UIMainCityDataMgr>.instance.isGameing)
        {
            PingSendTime++;
        }
        // Outside play the count does not grow, but an existing count of 5 or more still shows the
        // overlay.
        if (PingSendTime >= 5)
        {
            UIWaiting.Show();
        }
    }

    /** 进入游戏主场景 */
    public static void EnterMainScene()
    {
        GameSocket.SendMessage(ENetModule.ROLE, (int)ERoleCmd.ENTER_MAIN_SCENE);
    }

    /** 打开创建角色界面 */
    public static void CreateRole()
    {
        MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.CreateRole);
    }

    /** 修改玩家名字 */
    public static void ChangeName(string name)
    {
        ChangePlayerNameCVo vo = new ChangePlayerNameCVo();
        vo.name = name;
        // The reply handler for renaming reads the new name from this request.
        GameSocket.SendMessage(ENetModule.ROLE, (int)ERoleCmd.CHANGE_PLAYER_NAME, vo, isReturnClientData:true);
    }

    /// <summary>
    /// 设置进入哪张图
    /// </summary>
    /// <param name="map"></param>
    public static void ChangeMap(string map) {
        ChangeCityMapCVo vo = new ChangeCityMapCVo();
        vo.map = map;
        // The reply is checked in UIRoleReception's CHANGE_CITY_MAP case.
        GameSocket.SendMessage(ENetModule.ROLE, (int)ERoleCmd.CHANGE_CITY_MAP, vo);
    }

}
