/*
 * Connects the game to the AnySDK platform layer for startup, user events and payments. Start
 * initializes the SDK and then registers this component for user and payment callbacks. Those
 * callbacks arrive as encoded strings, which are parsed into a code and a message and switched on.
 * Pay builds a product dictionary from the order config, the current server and the player record,
 * and hands it to the single payment plugin. The payment result comes back later through
 * IAPExternalCall, not as a return value of Pay.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using anysdk;

/// <summary>
/// Added at runtime by SDK.Awake, which forwards the static SDK.Pay to the Pay method here.
/// </summary>
public class AnySDKCall : MonoBehaviour
{
    public AnySDKCall()
    {
    }

    void Start()
    {
        OutLog.Log("-----初始化AnySDK-----");

        string appKey = "YOUR_ANYSDK_APP_KEY";
        string appSecret = "YOUR_ANYSDK_APP_SECRET";
        string privateKey = "YOUR_ANYSDK_PRIVATE_KEY";
        string oauthLoginServer = "http://oauth.anysdk.com/api/OauthLoginDemo/Login.php";
        // The listeners are registered by method name as a string, so those strings must match the
        // private methods below.
        AnySDK.getInstance().init(appKey, appSecret, privateKey, oauthLoginServer);
        // 用户相关回调监听
        AnySDKUser.getInstance().setListener(this, "UserExternalCall");
        //支付回调监听
        AnySDKIAP.getInstance().setListener(this, "IAPExternalCall");
    }

    public void Pay(int order_id)
    {
        // The pay state is reset before any validation, so it is cleared even when the order turns
        // out to be invalid.
        AnySDKIAP.getInstance().resetPayState();
        try
        {
            // An unknown order id gives a null config: the failure text is shown with the id
            // appended, and nothing is sent.
            OrderCfg cfg = BaseCfgHelper<OrderCfgHelper, OrderCfg>.instance.GetCfg(order_id);
            if (cfg == null)
            {
                UIDialog.Show(Language.text("ui_pay_fail") + order_id);
                return;
            }
            Dictionary<String, String> productInfo = new Dictionary<string, string>();
            productInfo["Product_Price"] = cfg.cost.ToString();	//支付金额，以元为单位
            productInfo["Product_Id"] = order_id.ToString();		//产品ID
            productInfo["Product_Name"] = cfg.name;				//产品名称
            // Reading the current server or the player record throws if either is null, and that
            // lands in the catch below.
            productInfo["Server_Id"] = PureSingleton<ServerListDataMgr>.instance.curServerVo.id.ToString(); //职业角色对应区服ID
            productInfo["Product_Count"] = "1"; //购买道具(虚拟币)数量
            productInfo["Role_Id"] = PlayerData.playerVo.guid.ToString();	//职业角色ID
            productInfo["Role_Name"] = PlayerData.playerVo.name;	//职业角色名称
            // The grade field is sent the role level as a string.
            productInfo["Role_Grade"] = PlayerData.playerVo.level.ToString();	//职业角色等级  要求int转string 否则报错
            productInfo["Role_Balance"] = "0";	//职业角色游戏货币余额 可空 传0表示没有游戏货币金额信息

            // Payment goes ahead only when exactly one payment plugin is present, and that plugin
            // is called with an empty plugin id. With zero or several plugins, the dialog shows
            // the order id and the plugin count instead.
            List<string> idArrayList = AnySDKIAP.getInstance().getPluginId();
            if (idArrayList.Count == 1)
            {
                AnySDKIAP.getInstance().payForProduct(productInfo, string.Empty);
            }
            else
            {
                UIDialog.Show(Language.text("ui_pay_fail")+order_id+"....idArrayList.Count="+idArrayList.Count);
            }
        }
        catch(Exception ex)
        {
            OutLog.LogError(ex.Message,ex.StackTrace);
            UIDialog.Show("ui_pay_fail");
        }
    }

    private void UserExternalCall(string msg)
    {
        OutLog.Log("AnySDK----UserExternalCall(" + msg + ")");
        // Both the "code" and "msg" keys must exist, and code must be numeric. Otherwise the
        // indexer or Convert.ToInt32 throws out of this method.
        Dictionary<string, string> dictionary = AnySDKUtil.stringToDictionary(msg);
        int status = Convert.ToInt32(dictionary["code"]);
        string content = dictionary["msg"];
        // Only the two init results (logged) and kExitPage (which quits through SDK.OnExitGame)
        // have an effect. Every other code, including unlisted ones, falls through.
        switch (status)
        {
            case (int)UserActionResultCode.kInitSuccess:               
                OutLog.Log("-----------初始化SDK成功回调-----------");
                break;
            case (int)UserActionResultCode.kInitFail:
                OutLog.Log("-----------初始化SDK失败回调-----------");
                break;
            case (int)UserActionResultCode.kLoginSuccess:
                break;
            case (int)UserActionResultCode.kLoginNetworkError:
                break;
            case (int)UserActionResultCode.kLoginFail:
                break;
            case (int)UserActionResultCode.kLoginCancel:
                break;
            case (int)UserActionResultCode.kLogoutSuccess:
                break;
            case (int)UserActionResultCode.kLogoutFail:
                break;
            case (int)UserActionResultCode.kPlatformEnter:
                break;
            case (int)UserActionResultCode.kPlatformBack:
                break;
            case (int)UserActionResultCode.kPausePage:
                break;
            case (int)UserActionResultCode.kExitPage:
                SDK.OnExitGame();
                break;
            case (int)UserActionResultCode.KUserBeining:
                break;
            case (int)UserActionResultCode.KUserOffline:
                break;
            case (int)UserActionResultCode.kAntiAddictionQuery:
                break;
            case (int)UserActionResultCode.kRealNameRegister:
                break;
            case (int)UserActionResultCode.kAccountSwitchSuccess:
                break;
            case (int)UserActionResultCode.kAccountSwitchFail:
                break;
            default:
                break;
        }
    }

    private void IAPExternalCall(string msg)
    {
        Debug.Log("AnySDK----IAPExternalCall(" + msg + ")");
        Dictionary<string, string> dictionary = AnySDKUtil.stringToDictionary(msg);
        int status = Convert.ToInt32(dictionary["code"]);
        string content = dictionary["msg"];
        switch (status)
        {
            // Success shows the recharge dialog and requests card info again through
            // UIWelfareRequest. Failure, network error and incomplete product info show localized
            // text with the SDK's message appended. Cancel shows nothing.
            case (int)ProtocolIAP.PayResultCode.kPaySuccess:
                UIDialog.Show("ui_topup_recharge_success");
                UIWelfareRequest.GetCardInfo();
                break;
            case (int)ProtocolIAP.PayResultCode.kPayFail:
                UIDialog.Show(Language.text("ui_pay_fail") + content);
                break;
            case (int)ProtocolIAP.PayResultCode.kPayCancel:
                break;
            case (int)ProtocolIAP.PayResultCode.kPayNetworkError:
                UIDialog.Show(Language.text("ui_charge_connection_timeout") +content);
                break;
            case (int)ProtocolIAP.PayResultCode.kPayProductionInforIncomplete:
                UIDialog.Show(Language.text("ui_error_order_id")+"..."+content);
                break;
            default:
                break;
        }
    }

    private void PushExternalCall(string msg)
    {
    }

}
