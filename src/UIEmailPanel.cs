/*
 * Mail list screen. On show and on RefreshData, it sorts the manager's mails unread first, newest
 * first within each group, and loads them into a recycling grid of UIEmailItem rows.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using UIFramework;

public class UIEmailPanel : UIBasePanel
{
    LoopGrid<UIEmailItem, EmailInfoVo> mailGrid;
    internal UIEmailItem OnPostItem = null;//当前刷新的item
    protected override void InitPanelProperty()
    {
        this.m_PanelProperty.bgMode = UIPanelBgMode.IndistinctBg_NotEvent;
        this.m_PanelProperty.panelType = UIPanelType.First;
    }
    protected override void OnBindPanelElements()
    {
        mailGrid = new LoopGrid<UIEmailItem, EmailInfoVo>(GameObjectUtil.FindChildGO(this.transform, "Scroll View/Grid")
            , "UI_Mail/PART_Mail", GameObjectUtil.FindChildComponent<UIScrollView>(transform, "Scroll View"));
        mailGrid.parentPanel = this;
        mailGrid.SetGridMessage(130, 130, 1);
    }

    protected override void OnShowPanel()
    {
        UpdateList(PureSingleton<UIEmailDataMgr>.instance.mailList);
    }
    public void UpdateList(List<EmailInfoVo> mMailList)
    {
        //邮件排序  按读取排序  再按邮件发送时间倒序
		mMailList = mMailList.OrderBy(role => (role.isRead == true ? 1 : 0)).ThenByDescending(role => role.sendTime).ToList();
        mailGrid.ResetData(mMailList, true);
    }
    public void RefreshData()
    {
        UpdateList(PureSingleton<UIEmailDataMgr>.instance.mailList);
    }
    protected override void OnHidePanel()
    {
        if (mailGrid != null)
            mailGrid.Dispose();
        if(OnPostItem != null)
            OnPostItem.Dispose();
        base.OnHidePanel();
        // After the grid and the clicked row are disposed, assets no longer referenced are
        // unloaded.
        Resources.UnloadUnusedAssets();
    }
    
}
