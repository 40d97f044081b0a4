/*
 * Message bodies for the card module, each a plain class of public fields with no behaviour. The
 * classes ending in CVo carry the ids and amounts for one card action. Those ending in SVo hold
 * replies, and all but SynCardInfoSVo derive from CommonResult. Unique card ids are long and
 * config or item ids are int. The same unique id is spelled cardOnlyId, onlyCardId, OnlyId or card
 * depending on the class, so fill each class by its own field names.
 */
using System.Collections.Generic;
using UnityEngine;
using UIFramework;

public class UICardNetVo
{
    public class AddStarCardCVo
    {
        public long card;
    }
    public class AdvanceCardCVo
    {
        public long card;
    }

    public class CardCompoundCVo
    {
        public int itemId;
    }

    public class CardContractCVo
    {
        public long cardOnlyId;
        public int skillPos;
        /// <summary>
        /// Unique id of a second entity, set alongside the card's unique id and a skill slot.
        /// </summary>
        public long MonsterOnlyId;
    }

    public class CardSkillAdvanceCVo
    {
        public long OnlyId;
        public int skillType;
    }

    public class CardSkillUpCVo
    {
        public long OnlyId;
        public int skillType;
    }

    public class CultivateCardCVo
    {
        public long cardOnlyId;
        public int item;
        public int number;
    }

    public class TransferCardCVo
    {
        public int transferId;
        public long cardOnlyId;
    }

    public class UpgradeCardCVo
    {
        public long cardOnlyId;
        public int number;
    }

    /// <summary>
    /// 复活角色消息体
    /// </summary>
    public class ResurrectionCVo
    {
        public long cardOnlyId;  // 角色唯一ID
    }

    public class OnEquipCVO
    {
        public int itemId;
        public int slots;
        public long cardOnlyId;
    }

    public class OnDecomposeCardCVo
    {
        public long cardOnlyId;
    }

    public class UpCrystalDataCVo
    {
        public long onlyCardId;
        public int itemId;
        public int pos;
    }

    public class DownCrystalDataCVo
    {
        public long onlyCardId;
        public int pos;
    }

    public class ChangeNameCVo
    {
        public long onlyCardId;
        public string name;
    }

    public class DeleteSkillCVo
    {
        public long onlyCardId;     //本卡ID
        public int skillPos;       //技能位置
    }

    /// <summary>
    /// 购买之后返回的vo
    /// </summary>
    public class BuyRolePackageSVo : CommonResult
    {
        /// <summary>
        /// Count of purchases so far and the resulting package capacity.
        /// </summary>
        public int buyRoleCount;//已经购买了几次 
        public int currPackageNum;//当前包裹数量
    }

    public class CardListSVo : CommonResult
    {
        public List<CardVo> cardList;  //角色列表
        /// <summary>
        /// The card cap and the purchase count come with the full list, so one reply refreshes both
        /// the list and the limit.
        /// </summary>
        public int currCardLimit;    //当前角色上限
        public int buyRoleCount;//已经购买了几次
    }

    /// <summary>
    /// 删除卡片的返回消息体
    /// </summary>
    public class DeleteCardSVo : CommonResult
    {
        public long cardOnlyId;//删除卡片的卡片唯一ID
    }

    /// <summary>
    /// Unlike the other reply classes this one does not derive from CommonResult, so it carries no
    /// result field of its own.
    /// </summary>
    public class SynCardInfoSVo
    {
        /// <summary>
        /// Starts as an empty list, so a new instance can be iterated without a null check.
        /// </summary>
        public List<CardVo> cardSVos = new List<CardVo>();
    }

    public class OnDecomposeCardSVo : CommonResult
    {
        /// <summary>
        /// Decomposition reply: the result fields inherited from CommonResult plus the reward the
        /// decomposed card produced.
        /// </summary>
        public RewardResultVo reward;
    }
}
