/*
 * Keeps pending panel-open requests until they are wanted. AddView records one entry per panel ID,
 * replacing the data if that ID is already pending. OpenView posts an Open_View message with the
 * stored data, then drops the entry, and does nothing when no entry is pending.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;
using UIFramework;

public class OpenViewData
{
	public EPanelID panelID;
	public object[] data;
	public OpenViewData(EPanelID id, params object[] data)
	{
		this.panelID = id;
		this.data = data;
	}
}

public class OpenViewMgr : PureSingleton<OpenViewMgr>
{
	List<OpenViewData> NeedOpenView = new List<OpenViewData>();

	public void AddView(EPanelID id, params object[] data)
	{
		var temp = NeedOpenView.Find(a => { return a.panelID == id; });
		if (temp==null)
		{
			NeedOpenView.Add(new OpenViewData(id, data));
		}
		else
		{
			temp.data=data;
		}
	}

	public void OpenView(EPanelID id)
	{
		var temp = NeedOpenView.Find(a => { return a.panelID == id; });
		if (temp != null)
		{
			MessageCenter.PostMessage(EMessage.Open_View, temp.panelID, temp.data);
			NeedOpenView.Remove(temp);
		}
	}
}
