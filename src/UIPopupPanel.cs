/*
 * Renders UIPopupDataMgr's current popup config: a title, a prefab loaded by name into the center
 * area, a next-step hint, and either plain text or text with a grid of reward slots. Clicking the
 * background moves the data manager to the next step, and its refresh message makes RefreshPanel
 * re-render the panel, or hide it once no config remains.
 */
using System.Collections.Generic;
using UIFramework;
using UnityEngine;

public class UIPopupPanel : UIBasePanel
{
    private GameObject CenterPanel;

    private UILabel Title;

    private GameObject Type_Label;
    private UILabel JustText;

    private GameObject Type_Reward;
    private UILabel RewardText;

    private GameObject NextTp;

    private List<UIBagItem> Rewards = new List<UIBagItem>();

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_Event;
        m_PanelProperty.panelType = UIPanelType.Guide;
    }

    public override void BgClickEvent()
    {
        PureSingleton<UIPopupDataMgr>.instance.Next();
    }

    protected override void OnBindPanelElements()
    {
        Title = GameObjectUtil.FindChildComponent<UILabel>(transform, "Title/Label");

        CenterPanel = GameObjectUtil.FindChildGO(transform, "CenterView/CenterPanel");

        Type_Label = GameObjectUtil.FindChildGO(transform, "Scroll View/BottomPanel/Type_Label");
        JustText = GameObjectUtil.FindChildComponent<UILabel>(transform, "Scroll View/BottomPanel/Type_Label/Label");

        Type_Reward = GameObjectUtil.FindChildGO(transform, "Scroll View/BottomPanel/Type_Reward");
        RewardText = GameObjectUtil.FindChildComponent<UILabel>(transform, "Scroll View/BottomPanel/Type_Reward/Label");
        NextTp = GameObjectUtil.FindChildGO(transform, "NextTp");

        Transform trans = transform.Find("Scroll View/BottomPanel/Type_Reward/Grid");
        // One slot is made for each child of the grid, found by the name PART_Item0 up to
        // PART_Item(n-1), so the children must be named that way.
        for (int i = 0; i < trans.childCount; i++)
        {
            Rewards.Add(new UIBagItem(GameObjectUtil.FindChildGO(trans, "PART_Item" + i)));
        }
    }

    protected override void OnShowPanel()
    {
        UpdateView();
    }

    public void UpdateView()
    {
        PopupCfg vo = PureSingleton<UIPopupDataMgr>.instance.CurrentData;

        Title.text = vo.Title;

        // The previous step's prefab children are cleared before the new prefab is added, so the
        // center holds only the current step's prefab.
        GameObjectUtil.DestroyChildren(CenterPanel, false);

        CreatePrefab();

        // A nextStep of 0 hides the hint; any other value shows it.
        NextTp.SetActive(vo.nextStep != 0);

        // An empty or null reward string picks the plain-text layout; otherwise the reward layout
        // is used with the same Content text.
        if (string.IsNullOrEmpty(vo.reward))
        {
            Type_Reward.SetActive(false);
            Type_Label.SetActive(true);

            JustText.text = vo.Content;
        }
        else
        {
            Type_Reward.SetActive(true);
            Type_Label.SetActive(false);

            RewardText.text = vo.Content;

            // Cards fill the first slots, then items, and leftover slots are hidden. Example: 5
            // slots, 2 cards, 1 item gives cards in slots 0 and 1, Items[0] in slot 2, and slots 3
            // and 4 hidden. Cards or items beyond the slot count are not shown.
            for (int i = 0; i < Rewards.Count; i++)
            {
                if (i < vo.Cards.Count)
                {
                    Rewards[i].UpdateCard(vo.Cards[i]);
                }
                else if (i < vo.Cards.Count + vo.Items.Count)
                {
                    Rewards[i].UpdateItem(vo.Items[i - vo.Cards.Count]);
                }
                else
                {
                    Rewards[i].go.SetActive(false);
                }
            }
        }
    }

    private void CreatePrefab()
    {
        // The prefab path is UI_Popup/ followed by the config's prefabsName.
        GameObject tempGo = AssetMgr.LoadUIPrefab("UI_Popup/" + PureSingleton<UIPopupDataMgr>.instance.CurrentData.prefabsName);
        GameObjectUtil.AddChild(CenterPanel, tempGo);
    }

    internal void RefreshPanel()
    {
        // CurrentData is null when Next's config lookup returned nothing, which ends the chain and
        // closes the panel.
        if (PureSingleton<UIPopupDataMgr>.instance.CurrentData == null)
        {
            Hide();
            return;
        }

        UpdateView();
    }
}
