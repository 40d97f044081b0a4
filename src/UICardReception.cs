/*
 * Handles server replies for the card module. ProcessNetMessage parses the reply json into the
 * matching result type and stops with an error tip on any nonzero result; otherwise it updates the
 * card data manager, posts UI messages or records spending. Some replies rely on state that
 * UICardRequest saved before sending, such as the food item id for cultivation and the card id for
 * revival. The equip reply reads the sent request back from clientJson.
 */
using UnityEngine;


public class UICardReception : NetBaseReception<UICardReception>, INetReception
{

    #region INetReception 成员

    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        // The waiting overlay is closed here only once initial loading is over and only for
        // command numbers below 10000. For example, command 5 closes it, but command 10000 never
        // does.
        if (!GameInitRequest.isInitRequest && !GameInitRequest.isGettingData && mCmd < 10000)
        {
            UIWaiting.Hide();
        }

        // The int command is cast to UICardCmd; values with no case fall to default and are
        // ignored.
        switch ((UICardCmd)mCmd)
        {
            case UICardCmd.GET_CARD:                             //获取卡牌列表
                UICardNetVo.CardListSVo mCardListSVo = Util.ToObject<UICardNetVo.CardListSVo>(json);
                if (mCardListSVo.result != 0)
                {
                    NetResultCode.TipResult(mCardListSVo.result);
                    return;
                }
                // GameInitRequest.Reception is called only for a successful card list, and it runs
                // before the data manager stores the list.
                GameInitRequest.Reception();
                PureSingleton<UICardDataMgr>.instance.SetCardData(mCardListSVo);
                break;

            case UICardCmd.ADD_CARD:                         //新增卡牌
                // ADD_CARD and SYN_CARDINFO check no result field; their payload goes straight to
                // the data manager.
                CardVo mCardVo = Util.ToObject<CardVo>(json);
                PureSingleton<UICardDataMgr>.instance.AddCard(mCardVo);
                break;

            case UICardCmd.DELETE_CARD:
                UICardNetVo.DeleteCardSVo mDelectCardSVo = Util.ToObject<UICardNetVo.DeleteCardSVo>(json);
                if (mDelectCardSVo.result != 0)
                {
                    NetResultCode.TipResult(mDelectCardSVo.result);
                    return;
                }
                PureSingleton<UICardDataMgr>.instance.DeleteCard(mDelectCardSVo.cardOnlyId);
                break;

            // Upgrade, contract, delete skill and crystal up and down replies only report errors
            // here; on success this handler changes nothing on the client.
            case UICardCmd.UPGRADE_CARD://升级返回
                CommonResult mUpgradeCardResult = Util.ToObject<CommonResult>(json);
                if (mUpgradeCardResult.result != 0)
                {
                    NetResultCode.TipResult(mUpgradeCardResult.result);
                    return;
                }
                break;

            case UICardCmd.CARD_TRANSFER:
                CommonResult mTransferResult = Util.ToObject<CommonResult>(json);
                if (mTransferResult.result != 0)
                {
                    NetResultCode.TipResult(mTransferResult.result);
                    return;
                }
                // Transfer success is broadcast, and the transfer and job selection panels close
                // themselves on this message.
                MessageCenter.PostMessage(EMessage.Card_Transfer_Success);
                break;
            case UICardCmd.CARD_CONTRACT:
                CommonResult mContractResult = Util.ToObject<CommonResult>(json);
                if (mContractResult.result != 0)
                {
                    NetResultCode.TipResult(mContractResult.result);
                    return;
                }

                break;

            case UICardCmd.BUY_ROLE_PACKAGE:

                UICardNetVo.BuyRolePackageSVo mBuyPackageRes = Util.ToObject<UICardNetVo.BuyRolePackageSVo>(json);
                if (mBuyPackageRes.result != 0)
                {
                    NetResultCode.TipResult(mBuyPackageRes.result);
                    return;
                }
                PureSingleton<UICardDataMgr>.instance.BuyPackage(mBuyPackageRes);
                // The spending record uses the cost config for the buy count returned by the
                // server, not a count kept on the client.
                BuyCountCfg mBuyCountCfg = BaseCfgHelper<BuyCountCfgHelper, BuyCountCfg>.instance.GetCfg(mBuyPackageRes.buyRoleCount);
                TDGAUtil.OnRecordTalkingData(mBuyCountCfg.buyRolePackage, "购买角色库上限");
                break;

            case UICardCmd.CULTIVATE_CARD:
                CommonResult mCultivateRes = Util.ToObject<CommonResult>(json);
                if (mCultivateRes.result != 0)
                {
                    NetResultCode.TipResult(mCultivateRes.result);
                    return;
                }
                MessageCenter.PostMessage(EMessage.Card_Cultivate);
                // UseFoodId was stored by UICardRequest.Cultvate when the request was sent. It
                // selects the config passed to the use-food view opened next.
                UseItemCfg mUseItemCfg = BaseCfgHelper<UseItemCfgHelper, UseItemCfg>.instance.GetCfg(PureSingleton<UICardDataMgr>.instance.UseFoodId);
                MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.CardUseFood, mUseItemCfg);
                break;

            case UICardCmd.ON_EQUIP:
                CommonResult mOnEquipRes = Util.ToObject<CommonResult>(json);
                if (mOnEquipRes.result != 0)
                {
                    NetResultCode.TipResult(mOnEquipRes.result);
                    return;
                }
                // The reply carries only a result, so the slot and item are taken from clientJson,
                // the request ChangeEquip sent. For example, slots 2 with itemId 3001 sets
                // equipList[2] to 3001. The write goes to the data manager's current card, not to
                // the cardOnlyId in the request, and the slot index is used unchecked.
                UICardNetVo.OnEquipCVO mOnEquipCVo = Util.ToObject<UICardNetVo.OnEquipCVO>(clientJson);
                PureSingleton<UICardDataMgr>.instance.card.equipList[mOnEquipCVo.slots] = mOnEquipCVo.itemId;

                MessageCenter.PostMessage(EMessage.Card_Equip_Rest);
                break;

            case UICardCmd.SYN_CARDINFO:
                UICardNetVo.SynCardInfoSVo mSynCardInfoSVo = Util.ToObject<UICardNetVo.SynCardInfoSVo>(json);
                PureSingleton<UICardDataMgr>.instance.ChangeCard(mSynCardInfoSVo.cardSVos);
                break;

            case UICardCmd.IMMEDIATE_RESURRECTION:

                CommonResult mRoleRes = Util.ToObject<CommonResult>(json);
                if (mRoleRes.result != 0)
                {
                    NetResultCode.TipResult(mRoleRes.result);
                    return;
                }
                // RoleCardId was stored by ReviveCard. That card is removed from the building's
                // card list, and RoleCost is the amount recorded as spent.
                PureSingleton<UIMainCityDataMgr>.instance.buildingData.cardList.Remove(PureSingleton<UICardDataMgr>.instance.RoleCardId);
                MessageCenter.PostMessage(EMessage.Card_Rest);
                TDGAUtil.OnRecordTalkingData(PureSingleton<UICardDataMgr>.instance.RoleCost, "卡牌复活");
                break;

            case UICardCmd.DECOMPOSE_CARD:

                UICardNetVo.OnDecomposeCardSVo mOnDecompose = Util.ToObject<UICardNetVo.OnDecomposeCardSVo>(json);

                if (mOnDecompose.result != 0)
                {
                    NetResultCode.TipResult(mOnDecompose.result);
                    return;
                }
                // The decompose rewards from the reply are shown in the item gain view.
                UIGetItemMgr.OpenView(mOnDecompose.reward);

                break;

            case UICardCmd.CHANGE_NAME:

                CommonResult mChangeName = Util.ToObject<CommonResult>(json);
                if (mChangeName.result != 0)
                {
                    NetResultCode.TipResult(mChangeName.result);
                    return;
                }
                // Rename spending is recorded with the fixed cost from WorldRule, not a value from
                // the reply.
                TDGAUtil.OnRecordTalkingData(WorldRule.card_change_name_cost, "修改卡牌名字");
                break;

            case UICardCmd.DELETE_SKILL:

                CommonResult mDelSkill = Util.ToObject<CommonResult>(json);
                if (mDelSkill.result != 0)
                {
                    NetResultCode.TipResult(mDelSkill.result);
                    return;
                }

                break;

            case UICardCmd.UP_CRYSTAL:

                CommonResult mUpCrystal = Util.ToObject<CommonResult>(json);
                if (mUpCrystal.result != 0)
                {
                    NetResultCode.TipResult(mUpCrystal.result);
                    return;
                }

                break;

            case UICardCmd.DOWN_CRYSTAL:

                CommonResult mDownCrystal = Util.ToObject<CommonResult>(json);

                if (mDownCrystal.result != 0)
                {
                    NetResultCode.TipResult(mDownCrystal.result);
                    return;
                }

                break;
            default:
                break;
        }
    }

    #endregion
}
