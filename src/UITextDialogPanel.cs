/*
 * Hosts floating text lines. InitData takes a string, gets a line either from the pool or as a new
 * prefab instance, and starts it playing. A line whose position tween finishes goes back to the
 * pool, and the panel posts Hide_View once no lines are playing.
 */
using UnityEngine;
using System.Collections;
using UIFramework;
using System.Collections.Generic;

public class UITextDialogPanel : UIBasePanel
{
    private GameObject Part_TextItem;
	/// <summary>
	/// Lines currently animating; UIDialog.JustShowText reads its count to decide whether to queue
	/// a new text.
	/// </summary>
	internal List<UITextItem> DoingLabel = new List<UITextItem>();
	private Queue<UITextItem> manyLabel = new Queue<UITextItem>();

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.None;
        m_PanelProperty.panelType = UIPanelType.Waiting;
    }

    public override void InitData(object par)
    {
        var tips = (string)par;
        UITextItem item = GetTextItem();
		DoingLabel.Add(item);
        item.UpdateItem(tips);
    }

	private UITextItem GetTextItem()
	{
		if (manyLabel.Count>0)
		{
			return manyLabel.Dequeue();
		}
		if (Part_TextItem == null)
		{
			Part_TextItem = AssetMgr.LoadUIPrefab("UI_Common/Part_TextItem"); 
		} 
		GameObject go = GameObjectUtil.AddChild(gameObject, Part_TextItem);
		UITextItem item =new UITextItem(go);
		item.SetCallBack(
			delegate
			{
				DoingLabel.Remove(item);
				manyLabel.Enqueue(item);
                item.go.SetActive(false);
				if (DoingLabel.Count == 0)
				{
					MessageCenter.PostMessage(EMessage.Hide_View,EPanelID.LabDialog);
				}
			});
		return item;
	}
}
