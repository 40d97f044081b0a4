/*
 * Shows the opening intro prefab; after 11070 ms or on the first mouse click, it destroys the
 * intro and opens the login server panel.
 */
using UIFramework;
using UnityEngine;

/// <summary>
/// 开场登陆界面
/// </summary>
public class GameLogin : MonoBehaviour
{
    GameObject kaichang;
    void Start()
    {
        var asset = AssetMgr.LoadUIPrefab("UI_Login/kaichang");
        kaichang = GameObject.Instantiate(asset);
        TimerBaseManager<TimerManager>.instance.DoOnce(11070, new Handler(DestroyThis), true);

        isInit = true;
    }

    void DestroyThis()
    {
        // Cleared first so later clicks do nothing; the removal below matches because delegates
        // for the same method and target compare equal.
        isInit = false;
        TimerBaseManager<TimerManager>.instance.RemoveHandler(new Handler(DestroyThis));
        GameObjectUtil.Destroy(kaichang);
        MessageCenter.PostMessage(EMessage.Open_View, EPanelID.LoginServer);
    }

    bool isInit = false;
    void Update()
    {
        if (Input.GetMouseButtonDown(0) && isInit)
        {
            DestroyThis();
        }
    }
}
