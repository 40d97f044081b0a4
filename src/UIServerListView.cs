/*
 * Builds the server picker from ServerListDataMgr on first use and highlights the current server
 * through a UIGroup. A row click sets the current server and posts a close message, and clicking
 * the mask also closes the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIServerListView : MonoBehaviour {
	UIGrid uiGrid;

    List<ServerVo> serverList;

    List<UIServerListItem> itemList;
    UIGroup uiGroup;

	void Awake () {
        uiGrid = transform.Find("Scroll View/Grid").GetComponent<UIGrid>();

        MyEventListener.Get(transform.Find("Mask").gameObject).onClick = go => OnClickServerList();
	}

    public void ShowServerList() {
        // Built only once; later calls keep the rows made from the list as it was then.
        if (serverList != null) {
            return;
        }
        
        GameObjectUtil.DestroyChildren(uiGrid.gameObject);
        serverList = PureSingleton<ServerListDataMgr>.instance.serverList;
        itemList = new List<UIServerListItem> ();
        serverList.ForEach(vo => {
            GameObject go = GameObjectUtil.AddUIChild(uiGrid.gameObject, "UI_Login/PART_ServerPrefab");
            UIServerListItem listItem = go.AddComponent<UIServerListItem>();
            listItem.SetData(vo);
            itemList.Add(listItem);
        });
        uiGrid.repositionNow = true;

        uiGroup = new UIGroup(itemList.ToGameObject(), null, OnGroupUnitClick);
        // FindIndex gives -1 when the current server is not listed, and the clamp turns that into
        // 0, the first row.
        int selectIndex = Mathf.Clamp(itemList.FindIndex(item => item.vo == PureSingleton<ServerListDataMgr>.instance.curServerVo), 0, itemList.Count - 1);
        uiGroup.Change(selectIndex);
    }

    public bool OnGroupUnitClick(int index) {
        //切换服务器
        PureSingleton<ServerListDataMgr>.instance.curServerVo = serverList[index];
		OnClickServerList ();
        return true;
    }

    void OnClickServerList () {
        //关闭服务器列表
        MessageCenter.PostMessage(EMessage.Login_Close_Server_List);
    }
}
