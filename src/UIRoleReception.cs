/*
 * Handles role-module replies and pushes. ProcessNetMessage switches on the command id, parses
 * json into the matching body and then updates player data, shows dialogs or posts MessageCenter
 * events. clientJson holds the original request when it was sent with isReturnClientData, and the
 * rename case relies on it. Several cases hide the waiting overlay that UIRoleRequest showed, and
 * commands not listed here are ignored.
 */
using System.Net.Sockets;
using UnityEngine;
using UIRoleNetVo;

public class UIRoleReception : NetBaseReception<UIRoleReception>, INetReception {

	public void ProcessNetMessage (int mCmd, string json, string clientJson) {
        switch (mCmd) {
		case ((int)ERoleCmd.CHONG_LIAN):
                // Hidden first so the overlay shown by ResetConnect clears whatever the outcome.
                UIWaiting.Hide();
                //自动断线重连
                ChongLianSVo csc2 = Util.ToObject<ChongLianSVo>(json);

                // The reconnect counts as failed, and forces a logout, when the server rejects it
                // or when a cave battle or monster-task battle is still held locally.
                if (csc2.result != EResultCode.success || PureSingleton<UICaveBattleDatMgr>.instance.caveBattleVo != null || PureSingleton<battle.MonsterTaskBattleDataMgr>.instance.monsterBattle != null) {
                    //验证失败（因为没有游戏在线时是不主动请求玩家信息的）
                    UILoginMgr.CompelLogout();
                    return;
                }
                break;
		case ((int)ERoleCmd.CREATE_PLAYER):
                UIWaiting.Hide();
                PlayerCreateSvo vo = Util.ToObject<PlayerCreateSvo>(json);
                if (vo.result != EResultCode.success) {
                    NetResultCode.TipResult(vo.result);
                    return;
                }

                TDGAMission.OnCompleted("创建角色");
                // Marks the first city entry, stores the new player, then continues the account
                // flow.
                PureSingleton<UIMainCityUtil>.instance.isFirstTimeEnter = true;
                PureSingleton<PlayerData>.instance.SetPlayerBaseVo(vo.playerBaseSVo);
                GameInitRequest.AccountSuccess();
                break;
        //Ping
        case ((int)ERoleCmd.PING):
                RolePingSVo rpv = Util.ToObject<RolePingSVo>(json);
                // Keeps the server's last packet time as the client's service time.
                TimerManager.serviceTime = rpv.last_packate_time;
                // PingSendTime counts pings sent during play without a reply. At 5 or more,
                // UIRoleRequest.Ping has shown the overlay, so it is hidden here and the count
                // restarts at 0; for example, five unanswered pings give 5, the overlay appears,
                // and the next reply hides it.
                if (UIRoleRequest.PingSendTime >= 5)
                {
                    UIWaiting.Hide();
                }
                UIRoleRequest.PingSendTime = 0;
                break;
        case ((int)ERoleCmd.NOTIFY_LOGIN_UDLINE):
                UIWaiting.Hide();
                NotifyLeaveGameSVo nlvo = Util.ToObject<NotifyLeaveGameSVo>(json);
                string title = string.Empty;
                if (nlvo.leaveType == 1)
                {
                    title = "ui_account_login_elsewhere";
                }
                else if (nlvo.leaveType == 2)
                {
                    title = "ui_server_maintenance";
                }
                else
                {
                    title = "ui_enter_the_fatigue";
                }
                // The dialog's one button is given CompelLogout, whichever message is shown.
                UIDialog.ShowOneBtn(title, UILoginMgr.CompelLogout);
                break;
		case ((int)ERoleCmd.ROLE_PARAM_CHANGE):
                // This case leaves the overlay alone; paramValue must be a decimal integer string,
                // since int.Parse throws otherwise.
                PushRoleParamSVo prpsvo = Util.ToObject<PushRoleParamSVo>(json);
                switch (prpsvo.paramType)
                {
                    case GameType.ParamChangeType.LEVEL:
                        PlayerData.playerVo.level = int.Parse(prpsvo.paramValue);
                        MessageCenter.PostMessage(EMessage.Player_Level_Change);
                        break;
                    case GameType.ParamChangeType.COUNTRY_ID:
                        PlayerData.playerVo.countryId = int.Parse(prpsvo.paramValue);
                        MessageCenter.PostMessage(EMessage.Player_CountryId_Change);
                        break;
                    case GameType.ParamChangeType.CURRDEFENINDEX:
                        PlayerData.playerVo.cityIndex = int.Parse(prpsvo.paramValue);
                        MessageCenter.PostMessage(EMessage.Player_CityIndex_Change);
                        break;
                    case GameType.ParamChangeType.CURRDEFFENCITYID:
                        PlayerData.playerVo.defenCityId = int.Parse(prpsvo.paramValue);
                        // The big map copy is updated only if it is loaded, and a defence city id
                        // of 0 also resets its ranksNum to 0.
                        if (PureSingleton<UIPrincipalityDataMgr>.instance.BigMapData != null)
                        {
                            PureSingleton<UIPrincipalityDataMgr>.instance.BigMapData.defenCity = PlayerData.playerVo.defenCityId;
                            if (PlayerData.playerVo.defenCityId == 0)
                            {
                                PureSingleton<UIPrincipalityDataMgr>.instance.BigMapData.ranksNum = 0;
                            }
                        }
                        MessageCenter.PostMessage(EMessage.Player_DeFenCity_Change);
                        break;
                    // Other parameter types are ignored.
                    default:
                        break;
                }
                break;
        case ((int)ERoleCmd.CHARGE_CHECK):
                UIWaiting.Hide();
                // Only success and a duplicate order clear the stored IAP receipt; a timeout keeps
                // it, and other codes show nothing.
                CommonResult chargeResult = Util.ToObject<CommonResult>(json);
                OutLog.Log("充值服务端返回，结果码：", chargeResult.result);
                if (chargeResult.result == EResultCode.success)
                {//充值成功
                    UIDialog.Show("ui_topup_recharge_success");
                    PureSingleton<MyIAP>.instance.ClearIAPReceipt();
                    UIWelfareRequest.GetCardInfo();
                }
                else if (chargeResult.result == EResultCode.error_order_id)
                {//重复的订单号
                    UIDialog.Show("ui_error_order_id");
                    PureSingleton<MyIAP>.instance.ClearIAPReceipt();
                }else if (chargeResult.result == EResultCode.error_charge_timeout) {
                    UIDialog.Show("ui_charge_connection_timeout");
                }


                break;
            case ((int)ERoleCmd.CHANGE_PLAYER_NAME):
                CommonResult ccpnsvo = Util.ToObject<CommonResult>(json);
                // The reply has only a result, so the new name comes from the echoed request that
                // UIRoleRequest.ChangeName sends.
                ChangePlayerNameCVo ccpncvo = Util.ToObject<ChangePlayerNameCVo>(clientJson);
                if (ccpnsvo.result != EResultCode.success)
                {
                    NetResultCode.TipResult(ccpnsvo.result);
                    return;
                }
                PlayerData.playerVo.name = ccpncvo.name;
                MessageCenter.PostMessage(EMessage.Setting_ChangeName);
                TDGAUtil.OnRecordTalkingData(WorldRule.player_change_name, "修改玩家名字");
                break;
        // 修改据点
        case (int)ERoleCmd.CHANGE_CITY_MAP:
            ChangeCityMapSVo sv = Util.ToObject<ChangeCityMapSVo>(json);

            if (sv.result != EResultCode.success) {
                NetResultCode.TipResult(sv.result);
                return;
            }

            // On success nothing more is done in this handler.
            break;
        }
      }
    }
