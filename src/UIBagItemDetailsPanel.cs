/*
 * Shows a popup while an item cell is pressed. InitData stores the payload. OnShowPanel writes the
 * name and description, or the card name and career, into the tip, and fills one row per output
 * source of an item. SetScale then grows the background to fit the shown rows, and SetPosition
 * places the popup at position plus offset and pushes it back inside fixed screen bounds. Width
 * and the background's x position are read once at bind time, while height is recomputed on every
 * show.
 */
using System.Collections.Generic;
using UIFramework;
using UnityEngine;

public class UIBagItemDetailsPanel : UIBasePanel
{
    public const int JumpItemHeigh = 40;
    public const int BorderHeigh = 50;
    private UILabel Tips;
    private List<GameObject> WayList = new List<GameObject>();
    private List<UILabel> WayDesList = new List<UILabel>();

    internal UIBagItemDetailsData CurData;

    private UISprite diSprite;
    private int width;
    private int height;
    private float DILocalX;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.None;
        m_PanelProperty.panelType = UIPanelType.Dialog;
    }

    protected override void OnBindPanelElements()
    {
        Tips = GameObjectUtil.FindChildComponent<UILabel>(transform, "Panel/ItemLabel");
        var way = transform.Find("ActivePositions");
        // Rows are looked up as Position0 to PositionN-1 by child count, so the children must
        // follow that naming.
        for (int i = 0, max = way.childCount; i < max; i++)
        {
            WayList.Add(GameObjectUtil.FindChildGO(way, "Position" + i).gameObject);
            WayDesList.Add(GameObjectUtil.FindChildComponent<UILabel>(WayList[i], "Label"));
        }

        diSprite = GameObjectUtil.FindChildComponent<UISprite>(transform, "di");
        width = diSprite.width;
        height = diSprite.height;
        DILocalX = diSprite.transform.localPosition.x;
    }

    public override void InitData(object par)
    {
        CurData = par as UIBagItemDetailsData;
    }

    protected override void OnShowPanel()
    {
        if (CurData == null)
            return;

        if (CurData.ItemCfg != null)
        {
            Tips.text = Language.text("ui_item_tips", CurData.ItemCfg.name, CurData.ItemCfg.description);
            var outCfg = CurData.ItemCfg.OutputCfg;

            for (int i = 0; i < WayList.Count; i++)
            {
                // Rows beyond the output count are hidden. Outputs beyond the row count are not
                // shown.
                if (outCfg.Count > i)
                {
                    WayList[i].SetActive(true);
                    WayDesList[i].text = outCfg[i].Des();
                }
                else
                {
                    WayList[i].SetActive(false);
                }
            }
        }
        else if (CurData.CardCfg != null)   //给碎片展示卡牌的信息
        {
            Tips.text = Language.text("ui_item_tips", CurData.CardCfg.name, CurData.CardCfg.Career.CareerName);

            for (int i = 0; i < WayList.Count; i++)
            {
                WayList[i].SetActive(false);
            }
        }

        SetScale();

        SetPosition();
    }

    private void SetScale()
    {
        var num = WayList.FindAll(a => a.activeSelf).Count;
        // Height is the tip height plus 40 per visible row plus 50. For example, a 60-high tip
        // with 2 rows gives 60 + 80 + 50 = 190.
        height = diSprite.height = Tips.height + JumpItemHeigh * num + BorderHeigh;
    }

    private void SetPosition()
    {
        transform.localPosition = CurData.position + CurData.offset;

        //超出左边框
        if (transform.localPosition.x - width + DILocalX <= -360)
        {
            transform.localPosition += Vector3.right * (width + 106);
        }

        // height / 2 is integer division. For example, y 600 with height 190 gives a top of 695,
        // so the popup moves down 55 to y 545.
        float Top = transform.localPosition.y + height / 2;
        if (Top >= 640f)
        {
            transform.localPosition += Vector3.down * (Top - 640);
        }
        float Bottom = transform.localPosition.y - height / 2;
        if (Bottom <= -640)
        {
            // For example, y -600 with height 190 gives a bottom of -695, and adding down times
            // -55 moves the popup up 55.
            transform.localPosition += Vector3.down * (Bottom + 640);
        }
    }
}
