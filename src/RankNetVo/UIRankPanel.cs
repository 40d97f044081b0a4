/*
 * Shows a three-tab leaderboard. A tab switch stores the rank type, blanks the list and asks
 * UIRankDataMgr for data, which reposts its cached response or sends a network request. Either way
 * the data comes back as a Rank_Data_Update message, which UIRankLogic routes to UpdateList.
 * InitData picks the starting type and OnShowPanel selects its tab. Hiding the panel empties the
 * data cache, so a later opening fetches afresh. The RankNetVo namespace holds the request,
 * response and row shapes.
 */
using UIFramework;
using System.Collections.Generic;
using UnityEngine;
public class UIRankPanel : UIBasePanel
{
    private LoopGrid<UIRankItem, RankNetVo.RankVo> mailGrid;
    private UIGroup group;
    private UILabel myRankLabel;
    private UILabel rankTypeLabel;
    private UILabel rankTypeValue;
    /// <summary>
    /// Defaults to Fight, which is used when the panel shows without InitData setting another type.
    /// </summary>
    private RankNetVo.ERankType rankType = RankNetVo.ERankType.Fight;
    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.IndistinctBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.First;
    }

    protected override void OnBindPanelElements()
    {
        myRankLabel = transform.Find("xinxi/Duiwu/Label").GetComponent<UILabel>();
        rankTypeLabel = transform.Find("xinxi/FitLabel").GetComponent<UILabel>();
        rankTypeValue = transform.Find("xinxi/zhanli/Label").GetComponent<UILabel>();
        mailGrid = new LoopGrid<UIRankItem, RankNetVo.RankVo>(GameObjectUtil.FindChildGO(transform, "Scroll View/Grid"), "UI_Rank/PART_Rank", GameObjectUtil.FindChildComponent<UIScrollView>(transform, "Scroll View"));
        mailGrid.parentPanel = this;
        mailGrid.SetGridMessage(160, 160, 1);

        List<GameObject> groupList = new List<GameObject>();
        // Tab buttons 1 to 3 become group indices 0 to 2; the panel converts between these indices
        // and rank type values by adding or subtracting one.
        for (int i = 1; i <= 3; i++)
            groupList.Add(transform.Find("TapSelect/Guide_Card_TapBtn" + i).gameObject);
        group = new UIGroup(groupList, OnGroupChange);
    }

    public override void InitData(object par)
    {
        // par must be a boxed ERankType; another object type fails the cast.
        rankType = (RankNetVo.ERankType)par;
    }

   
    protected override void OnShowPanel()
    {
        // Converts the type to its zero-based tab index, so a type value of 2 selects the second
        // tab.
        group.Change((int)rankType - 1);
    }

    private void OnGroupChange(int value)
    {
        rankType = (RankNetVo.ERankType)(value + 1);
        // The list is blanked before the data request, so a cached response posted back by
        // UpdateRankVo arrives after the clear rather than being wiped by it.
        UpdateList(null);
        PureSingleton<UIRankDataMgr>.instance.UpdateRankVo(rankType);
    }
    
    public void UpdateList(RankNetVo.RankSVo rankSVo)
    {
        // Null means no data yet: the grid is emptied and both labels show 0.
        if (rankSVo == null)
        {
            mailGrid.ResetData(new List<RankNetVo.RankVo>());
            myRankLabel.text = (0).ToString();
            rankTypeValue.text = (0).ToString();
        }
        else
        {
            mailGrid.ResetData(rankSVo.ranks);
            // A myRank of 0 or less shows the localized not-ranked text instead of a number.
            myRankLabel.text = rankSVo.myRank > 0 ? rankSVo.myRank.ToString() : Language.text("ui_rank_not_rank");
            rankTypeValue.text = rankSVo.myValue.ToString();
        }
        // The caption follows the panel's current rankType, not the response; a type outside these
        // three cases keeps the previous caption.
        switch (rankType)
        {
            case RankNetVo.ERankType.Fight:
                rankTypeLabel.text = Language.text("ui_rank_type_1");
                break;
            case RankNetVo.ERankType.Plunder:
                rankTypeLabel.text = Language.text("ui_rank_type_3");
                break;
            case RankNetVo.ERankType.Popularity:
                rankTypeLabel.text = Language.text("ui_rank_type_2");
                break;
        }
    }


    protected override void OnHidePanel()
    {
        // Clearing the shared cache makes the next opening request every tab's data again.
        PureSingleton<UIRankDataMgr>.instance.Dispose();
        if (mailGrid != null)
            mailGrid.Dispose();
        base.OnHidePanel();
        // Unloading is asked for only after the grid is disposed and the base hide has run.
        Resources.UnloadUnusedAssets();
    }
}
/// <summary>
/// 排行榜的信息
/// </summary>
namespace RankNetVo
{
    public class RankVo
    {
        /// <summary>
        /// 排名
        /// </summary>
        public int rank;
        /// <summary>
        /// 数值
        /// </summary>
        public int value;
        /// <summary>
        /// 名称
        /// </summary>
        public string playerName;

        public string icon;
        /// <summary>
        /// 玩家ID
        /// </summary>
        public long playerId;
    }

    /// <summary>
    /// Request body whose type is echoed back to UIRankReception as client JSON, which is how a
    /// response is matched to its rank type.
    /// </summary>
    public class RankCVo
    {
        public ERankType type;
    }

    public class RankSVo
    {
        public List<RankVo> ranks = new List<RankVo>();
        /// <summary>
        /// 我的排名，0为未上榜
        /// </summary>
        public int myRank;
        /// <summary>
        /// Shown in the panel's value label beside the player's own rank.
        /// </summary>
        public int myValue;
    }
}
