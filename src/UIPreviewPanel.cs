/*
 * Shows a dialog previewing item data near a given position. Slots are bound once from the Grid
 * children, and InitData stores the data. Showing the panel fills the slots, hides the unused
 * ones, then shifts the panel by the background sprite's cached size when it reaches ±360 on x or
 * ±640 on y.
 */
using System.Collections.Generic;
using UnityEngine;
using UIFramework;

public class UIPreviewPanel : UIBasePanel {

    public UIPreviewPanel():base() { }

    private PreviewData data;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.None;
        m_PanelProperty.panelType = UIPanelType.Dialog;
    }

    List<UIBagItem> itemList = new List<UIBagItem>();
    UISprite diSprite;
    int width;
    int height;
    float DILocalX;

    //控件绑定
    protected override void OnBindPanelElements()
    {
        Transform grid = transform.Find("Grid");
        for (int i = 0;i< grid.childCount;i++)
        {
            itemList.Add(new UIBagItem(grid.FindChildGO("PART_Item" + i)));
        }

        diSprite = transform.FindChildComponent<UISprite>("Sprite");
        // Size and x offset are read once here, so SetPosition uses these cached values.
        width = diSprite.width;
        height = diSprite.height;
        DILocalX = diSprite.transform.localPosition.x;
    }

    public override void InitData(object par)
    {
        // A non-PreviewData argument leaves data null, and OnShowPanel then does nothing.
        data = par as PreviewData;
    }

    //显示预览
    protected override void OnShowPanel()
    {
        if (data == null)
            return;

        if (data != null)
        {
            for (int i = 0;i< itemList.Count; i++)
            {
                if (i < data.ItemDataList.Count)
                {
                    itemList[i].UpdateItem(data.ItemDataList[i]);
                }
                else
                {
                    // With 3 items and 5 slots, slots 3 and 4 are hidden.
                    itemList[i].go.SetActive(false);
                }
            }
        }
        SetPosition();
    }

    //设置展示在物品位置的位置
    void SetPosition()
    {
        transform.localPosition = data.position;

        // With width 400, DILocalX 0 and x -100, the left edge is -500, so the panel moves right
        // 200 to x 100.
        if(transform.localPosition.x-width+ DILocalX<=-360f)
        {
            transform.localPosition += Vector3.right * (width-200);
        }

        if (transform.localPosition.x + width + DILocalX >= 360f)
        {
            transform.localPosition += Vector3.left * (width - 115);
        }

        float upY = transform.localPosition.y + height/2;
        if (upY >= 640f)
        {
            transform.localPosition += Vector3.down * (upY - 640f);
        }

        float downY = transform.localPosition.y - height / 2;
        if (downY <= -640f)
        {
            // downY is at most -640 here, so the negative factor moves the panel up; downY -700
            // lifts it 60.
            transform.localPosition += Vector3.down * (downY + 640f);
        }
    }
}
