// Stand-in for the AnySDK plugin (channel sign-in and in-app billing). No channel user plugin
// exists here, so the game's own account login runs, and every payment answers unpaid.
using System.Collections.Generic;
using UnityEngine;

namespace anysdk
{
    public enum UserActionResultCode
    {
        kInitSuccess = 0, kInitFail, kLoginSuccess, kLoginNetworkError, kLoginNoNeed, kLoginFail, kLoginCancel,
        kLogoutSuccess, kLogoutFail, kPlatformEnter, kPlatformBack, kPausePage, kExitPage, kAntiAddictionQuery,
        kRealNameRegister, kAccountSwitchSuccess, kAccountSwitchFail, kOpenShop, KUserBeining, KUserOffline
    }

    public class ProtocolIAP
    {
        public enum PayResultCode
        {
            kPaySuccess = 0, kPayFail, kPayCancel, kPayNetworkError, kPayProductionInforIncomplete, kPayInitSuccess, kPayInitFail, kPayNowPaying
        }
    }

    public class AnySDK
    {
        static readonly AnySDK instance = new AnySDK();
        public static AnySDK getInstance() { return instance; }

        public void init(string appKey, string appSecret, string privateKey, string oauthLoginServer)
        {
            Debug.Log("AnySDK stand-in: init " + appKey);
        }

        // No channel user plugin: the game logs in with its own accounts.
        public bool isUserPluginExist() { return false; }
    }

    public class AnySDKUser
    {
        static readonly AnySDKUser instance = new AnySDKUser();
        public static AnySDKUser getInstance() { return instance; }

        MonoBehaviour listener;
        string method;

        public void setListener(MonoBehaviour target, string functionName)
        {
            listener = target;
            method = functionName;
            Answer("code=" + (int)UserActionResultCode.kInitSuccess + "&msg=init");
        }

        /// <summary>
        /// Every function name is unsupported here and callFuncWithParam does nothing, where the
        /// SDK asks the channel plugin.
        /// </summary>
        public bool isFunctionSupported(string functionName) { return false; }

        public void callFuncWithParam(string functionName) { }

        void Answer(string msg)
        {
            if (listener != null) listener.SendMessage(method, msg, SendMessageOptions.DontRequireReceiver);
        }
    }

    public class AnySDKIAP
    {
        static readonly AnySDKIAP instance = new AnySDKIAP();
        public static AnySDKIAP getInstance() { return instance; }

        MonoBehaviour listener;
        string method;

        public void setListener(MonoBehaviour target, string functionName)
        {
            listener = target;
            method = functionName;
        }

        /// <summary>
        /// Empty, because this stub keeps no paying state: kPayNowPaying never comes back, so there
        /// is nothing to reset.
        /// </summary>
        public void resetPayState() { }

        // One billing plugin, so the game goes on to pay.
        public List<string> getPluginId() { return new List<string> { "stand-in" }; }

        // Billing is not to be had here: every payment answers unpaid.
        public void payForProduct(Dictionary<string, string> info, string pluginId)
        {
            Debug.Log("AnySDK stand-in: pay " + AnySDKUtil.dictionaryToString(info) + " -> unpaid");
            if (listener != null)
                listener.SendMessage(method, "code=" + (int)ProtocolIAP.PayResultCode.kPayFail + "&msg=unpaid", SendMessageOptions.DontRequireReceiver);
        }
    }

    public static class AnySDKUtil
    {
        public static Dictionary<string, string> stringToDictionary(string msg)
        {
            var result = new Dictionary<string, string>();
            foreach (string pair in msg.Split('&'))
            {
                int i = pair.IndexOf('=');
                if (i > 0) result[pair.Substring(0, i)] = pair.Substring(i + 1);
            }
            return result;
        }

        public static string dictionaryToString(Dictionary<string, string> info)
        {
            var parts = new List<string>();
            foreach (var kv in info) parts.Add(kv.Key + "=" + kv.Value);
            return string.Join("&", parts);
        }
    }
}
