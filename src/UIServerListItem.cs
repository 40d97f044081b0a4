/*
 * A server list row that keeps its ServerVo and shows the display name ServerListDataMgr gives for
 * it.
 */
using UnityEngine;

public class UIServerListItem : MonoBehaviour {
	UILabel serverNameLabel;
	public ServerVo vo {
		get;
		private set;
	}

	void Awake () {
		serverNameLabel = transform.Find ("ServerName").GetComponent<UILabel> ();
	}

	public void SetData (ServerVo mVo) {
		vo = mVo;
		serverNameLabel.text = PureSingleton<ServerListDataMgr> .instance.GetToServerName (vo);
	}
}
