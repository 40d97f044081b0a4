/*
 * Shows a single intro background under the UI root and plays its music. Its close button calls
 * SkipWeltanschauung, which destroys the object and enters the main scene. Show returns false and
 * logs the error when loading or setup throws.
 */
using System;
using UnityEngine;

/// <summary>
/// 登陆,世界观
/// </summary>
public class WeltanschauungLogic
{
    /// <summary>
    /// Holds the most recently shown instance; Destroy acts on it.
    /// </summary>
    static GameObject go;
    /// <summary>
    /// 创建登陆背景
    /// </summary>
    public static bool Show()
    {
        try
        {
            var prefab = AssetMgr.LoadUIPrefab("UI_Login/UI_Shijieguan");

            go = GameObjectUtil.AddChild(Engine.Instance.uiRoot.gameObject, prefab);
            go.GetComponent<BackGroundMusic>().PlayMusic();

            MyEventListener.Get(go.transform.Find("Bottom/closed").gameObject).onClick = (o) =>
            {
                GameInitRequest.SkipWeltanschauung();
            };
            return true;
        }
        catch (System.Exception e)
        {
            OutLog.LogError(e.Message, e.StackTrace);
            return false;
        }
    }

    public static void Destroy()
    {
        GameObjectUtil.Destroy(go);
    }
}
