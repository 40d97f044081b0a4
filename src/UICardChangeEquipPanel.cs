/*
 * Panel for swapping the item in one card slot. InitData receives the card's onlyId, the slot
 * index, the item ID now in the slot and a view type (0 for equipment, 1 for crystals), and
 * OnShowPanel fills the title, button text and bag list for that type. The left side shows the
 * current item through SetBefore, and the right side shows the chosen one through SetSelect, which
 * also records selectID. The confirm button runs whatever OnChange holds when AddDelegate runs.
 */
using System;
using System.Collections.Generic;
using UIFramework;
using UnityEngine;

public class UICardChangeEquipPanel : UIBasePanel
{
    /// <summary>
    /// AddDelegate copies this delegate reference onto the button, so assigning OnChange after that
    /// point does not change the button's handler.
    /// </summary>
    public UIEventListener.VoidDelegate OnChange;
    internal UIBagListView listView;
    private UILabel BeforEquName;
    private UILabel BeforEquLange;
    private UILabel SelectEquName;
    private UILabel SelectEquLange;
    internal int beforeID;
    internal int index;
    internal Int64 CurrentCard;
    /// <summary>
    /// SetSelect sets this to the item ID when its config has the type matching ViewType, and to 0
    /// otherwise.
    /// </summary>
    internal int selectID;
    List<GoodsSVo> equipList = new List<GoodsSVo>();
    private UILabel Title;
    private UILabel BtnText;
    /// <summary>
    /// Each branch below checks only 0 and 1, so any other value leaves the title, button text,
    /// list and side labels as they are.
    /// </summary>
    public int ViewType;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        listView = new UIBagListView(null, GameObjectUtil.FindChildGO(transform, "PropsList/DragPanel"));
        BeforEquName = GameObjectUtil.FindChildComponent<UILabel>(transform, "ItemStoragePanel/BeforEqu/Be_EquName");
        BeforEquLange = GameObjectUtil.FindChildComponent<UILabel>(transform, "ItemStoragePanel/BeforEqu/Be_EquLange");
        SelectEquName = GameObjectUtil.FindChildComponent<UILabel>(transform, "ItemStoragePanel/SelectEqu/Be_EquName");
        SelectEquLange = GameObjectUtil.FindChildComponent<UILabel>(transform, "ItemStoragePanel/SelectEqu/Be_EquLange");
        Title = GameObjectUtil.FindChildComponent<UILabel>(transform, "ZSprite/Title/Label");
        BtnText = GameObjectUtil.FindChildComponent<UILabel>(transform, "ItemStoragePanel/BtnUse/Label");
        
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "ItemStoragePanel/BtnUse")).onClick = OnChange;
    }

    public override void InitData(object par, object par2, object par3, object par4)
    {
        // Each argument is unboxed to its exact type, so the caller must pass a boxed Int64 and
        // then three boxed ints in this order, or the cast throws; the crystal slot item passes 1
        // as the last one.
        CurrentCard = (Int64)par;
        index = (int)par2;
        beforeID = (int)par3;
        ViewType = (int)par4;
    }

    protected override void OnShowPanel()
    {
        if (ViewType == 0)
        {
            Title.text = Language.text("UI_Card_EQUTAP");
            listView.UpdateEquipList(index);
            BtnText.text = Language.text("UI_GiftBtn");
        }
        else if (ViewType == 1)
        {
            Title.text = Language.text("UI_Poke_CrystalBtn");
            listView.UpdateCrystalList();
            BtnText.text = Language.text("UI_UpCrystalBtn");
        }
        SetBefore(beforeID);
        // SetSelect(0) leaves selectID at 0 whichever branch runs, because the matching branch
        // stores the item itself, which is 0.
        SetSelect(0);               //初始化为卸下
    }

    /// <summary>
    /// Fills the left labels from the item config: the name and attribute lines when the item's
    /// type matches ViewType (Equip for 0, Crystal for 1), and otherwise the none text with an
    /// empty attribute line. If the type matches but the equipment or crystal config is missing,
    /// neither label is written and the old text stays.
    /// </summary>
    public void SetBefore(int item)
    {
        ItemCfg outEqu = ItemCfgHelper.instance.GetCfg(item);
        if (ViewType == 0)
        {
            if (outEqu != null && outEqu.type == EItemType.Equip)
            {
                EquipCfg outAreg = EquipCfgHelper.instance.GetCfg(outEqu.useArg);
                if (outAreg != null)
                {
                    BeforEquName.text = outEqu.name;
                    BeforEquLange.text = UICardUtil.GetAttribute(outAreg);
                }
            }
            else
            {
                BeforEquName.text = UICardUtil.NoneEquip();
                BeforEquLange.text = string.Empty;
            }
        }
        else if (ViewType == 1)
        {
            if (outEqu != null && outEqu.type == EItemType.Crystal)
            {
                AttrPlusCfg outArarg = AttrPlusCfgHelper.instance.GetCfg(outEqu.useArg);
                if (outArarg != null)
                {
                    BeforEquName.text = outEqu.name;
                    BeforEquLange.text = UICardUtil.GetAttribute(outArarg);
                }
            }
            else
            {
                BeforEquName.text = UICardUtil.NoneEquip();
                BeforEquLange.text = string.Empty;
            }
        }
    }

    /// <summary>
    /// Works like SetBefore for the right labels, but selectID is stored as soon as the type
    /// matches, even when the config behind useArg is missing and the labels keep their old text.
    /// </summary>
    public void SetSelect(int item)
    {
        ItemCfg outEqu = ItemCfgHelper.instance.GetCfg(item);
        if (ViewType == 0)
        {
            if (outEqu != null && outEqu.type == EItemType.Equip)
            {
                selectID = item;
                EquipCfg outAreg = EquipCfgHelper.instance.GetCfg(outEqu.useArg);
                if (outAreg != null)
                {
                    SelectEquName.text = outEqu.name;
                    SelectEquLange.text = UICardUtil.GetAttribute(outAreg);
                }
            }
            else
            {
                selectID = 0;
                SelectEquName.text = UICardUtil.NoneEquip();
                SelectEquLange.text = string.Empty;
            }
        }
        else if (ViewType == 1)
        {
            if (outEqu != null && outEqu.type == EItemType.Crystal)
            {
                selectID = item;
                AttrPlusCfg outArarg = AttrPlusCfgHelper.instance.GetCfg(outEqu.useArg);
                if (outArarg != null)
                {
                    SelectEquName.text = outEqu.name;
                    SelectEquLange.text = UICardUtil.GetAttribute(outArarg);
                }
            }
            else
            {
                selectID = 0;
                SelectEquName.text = UICardUtil.NoneEquip();
                SelectEquLange.text = string.Empty;
            }
        }
        
    }
}
