/*
 * Shows a grid of head icons for role creation with single selection, and binds the confirm and
 * random buttons to delegates set by its logic class. Items are created on demand and reused
 * across showings. Selection flows from an item's IsSelect to the panel's OnSelect, which unmarks
 * the previous item.
 */
using System.Collections.Generic;
using UnityEngine;
using UIFramework;

public class UICreateRolePanel : UIFramework.UIBasePanel
{
    public UIEventListener.VoidDelegate OnCreate;
    public UIEventListener.VoidDelegate OnRandom;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIFramework.UIPanelBgMode.None;
        m_PanelProperty.panelType = UIFramework.UIPanelType.First;
    }

    private List<UICreateRoleHeadItem> itemList = new List<UICreateRoleHeadItem>();
    private UIGrid itemGrid;
    internal UIInput NameInput;

    protected override void OnBindPanelElements()
    {
        itemGrid = GameObjectUtil.FindChildComponent<UIGrid>(transform, "ImagePanel/Grid");

        NameInput = GameObjectUtil.FindChildComponent<UIInput>(transform, "Anchor_Center/Down/Input");
    }

    UICreateRoleHeadItem onSelect;
    public UICreateRoleHeadItem OnSelect
    {
        get
        {
            return onSelect;
        }
        set
        {
            // Reselecting the same item returns early. Setting the old item to false does not loop
            // back, because only a true value assigns OnSelect.
            if (onSelect == value)
            {
                return;
            }
            if (onSelect != null)
            {
                onSelect.IsSelect = false;
            }
            onSelect = value;
        }
    }

    protected override void OnShowPanel()
    {
        var cfg = BaseCfgHelper<HeadIconCfgHelper, HeadIconCfg>.instance.GetAllCfg();
        int num = cfg.Count;
        // Adds only the items missing for the config count; existing items are refreshed below,
        // and items beyond the count are left as they are.
        for (int i = itemList.Count; i < num; i++)
        {
            CreateHeadItem();
        }
        for (int i = 0; i < num; i++)
        {
            itemList[i].UpdateItem(cfg[i]);
        }
        itemGrid.repositionNow = true;
        // Selecting the first item sets OnSelect, which the create handler reads; this needs at
        // least one config entry.
        itemList[0].IsSelect = true;
    }

    GameObject PART_PlayerHead;
    private void CreateHeadItem()
    {
        // The prefab is loaded once and cached for later items.
        if (PART_PlayerHead == null)
        {
            PART_PlayerHead = AssetMgr.LoadUIPrefab("UI_Login/PART_PlayerHead");
        }
        GameObject itemGo = GameObjectUtil.AddChild(itemGrid.gameObject, PART_PlayerHead);
        itemList.Add(new UICreateRoleHeadItem(itemGo, this));
    }

    protected override void AddDelegate()
    {
        GameObject conBtn = GameObjectUtil.FindChildGO(transform, "Anchor_Center/Down/ConfirmBtn");
        // The delegate's current value is copied at binding time, so OnCreate and OnRandom must
        // already be assigned.
        MyEventListener.Get(conBtn).onClick = OnCreate;

        GameObject ranBtn = GameObjectUtil.FindChildGO(transform, "Anchor_Center/Down/RandomBtn");
        MyEventListener.Get(ranBtn).onClick = OnRandom;
    }
}

public class UICreateRoleHeadItem : IDispose
{
    UITexture PlayerIcon;
    GameObject Selected;

    UICreateRolePanel parent;
    internal HeadIconCfg curCfg;
    public UICreateRoleHeadItem(GameObject go, UICreateRolePanel parent)
    {
        this.parent = parent;
        PlayerIcon = GameObjectUtil.FindChildComponent<UITexture>(go, "PlayerIcon");
        Selected = GameObjectUtil.FindChild(go, "Selected");
        // Clicking anywhere on the item marks it selected, which also updates the parent's
        // selection.
        MyEventListener.Get(go).onClick = (GameObject g) =>
        {
            IsSelect = true;
        };
    }

    internal bool IsSelect
    {
        get
        {
            // Selection state is the active flag of the Selected marker itself.
            return Selected.activeSelf;
        }
        set
        {
            Selected.SetActive(value);
            if (value == true)
            {
                parent.OnSelect = this;
            }
        }
    }

    public void UpdateItem(HeadIconCfg cfg)
    {
        curCfg = cfg;
        PlayerIcon.mainTexture = AssetMgr.LoadIcon(cfg.icon);
    }

    public void Dispose()
    {
        // Unity's bool conversion skips a destroyed component.
        if (PlayerIcon)
        {
            PlayerIcon.mainTexture = null;
        }
    }
}
