/*
 * Sends card module requests. Each method fills a request object with the card's unique id and the
 * action's parameters, then sends it over GameSocket under the CARD module with a fixed command
 * number, which UICardReception maps back to its reply case. Every method except GetCard shows the
 * waiting overlay first. Cultivation and revival store the item or card id in UICardDataMgr so
 * that the reply handler can use it.
 */
using UnityEngine;

public class UICardRequest
{
    //购买角色库上限
    public static void BuyRolePackage()
    {
        UIWaiting.Show();
        // Sends no payload; the reply carries the buy count that the reception handler uses for
        // cost recording.
        GameSocket.SendMessage(ENetModule.CARD, 8, null);
    }

    /*----秘术全部接口----*/

    //卡牌传承学习秘术
   public static void Contract(long cardID, long monsterID, int skillpos)
    {
        UIWaiting.Show();
        //秘术传承协议
        UICardNetVo.CardContractCVo mContractData = new UICardNetVo.CardContractCVo();
        mContractData.cardOnlyId = cardID;
        mContractData.MonsterOnlyId = monsterID;
        mContractData.skillPos = skillpos;
        GameSocket.SendMessage(ENetModule.CARD, 7, mContractData);
    }
    /*---------------*/
    //卡牌转职
    public static void Transfer(long cardID,int transferID)
    {
        UIWaiting.Show();
        UICardNetVo.TransferCardCVo mTransfer = new UICardNetVo.TransferCardCVo();
        mTransfer.cardOnlyId = cardID;
        mTransfer.transferId = transferID;
        GameSocket.SendMessage(ENetModule.CARD,5,mTransfer);
    }

    //卡牌培育
    public static void Cultvate(long cardID,int itemID,int num)
    {
        UIWaiting.Show();
        UICardNetVo.CultivateCardCVo mCultivate = new UICardNetVo.CultivateCardCVo();
        // UseFoodId must be set before sending, because the cultivation reply reads it to open the
        // use-food view.
        PureSingleton<UICardDataMgr>.instance.UseFoodId = itemID;
        mCultivate.cardOnlyId = cardID;
        mCultivate.item = itemID;
        mCultivate.number = num;
        GameSocket.SendMessage(ENetModule.CARD,9,mCultivate);
    }

    //获取卡牌列表
    public static void GetCard()
    {
        // Unlike the other requests, this one shows no waiting overlay and passes false as the
        // fourth argument.
        GameSocket.SendMessage(ENetModule.CARD, 1, null, false);
    }

    // 卡牌升级
    public static void CardUpgrade(long cardID, int num)
    {
        UIWaiting.Show();
        UICardNetVo.UpgradeCardCVo mUpgradeCVo = new UICardNetVo.UpgradeCardCVo();
        mUpgradeCVo.cardOnlyId = cardID;
        mUpgradeCVo.number = num;
        GameSocket.SendMessage(ENetModule.CARD, 4, mUpgradeCVo);
    }

    public static void ReviveCard(long cardId)
    {
        UIWaiting.Show();
        UICardNetVo.ResurrectionCVo mRessCardVo = new UICardNetVo.ResurrectionCVo();
        mRessCardVo.cardOnlyId = cardId;
        // Saved for the IMMEDIATE_RESURRECTION reply, which removes this card from the building's
        // card list.
        PureSingleton<UICardDataMgr>.instance.RoleCardId = cardId;
        GameSocket.SendMessage(ENetModule.CARD, 10, mRessCardVo);
    }

    //改变装备
    public static void ChangeEquip(long card, int slot, int item)
    {
        UIWaiting.Show();
        UICardNetVo.OnEquipCVO mOnEquipCVo = new UICardNetVo.OnEquipCVO();
        mOnEquipCVo.cardOnlyId = card;
        mOnEquipCVo.slots = slot;
        mOnEquipCVo.itemId = item;
        // The reception handler parses this request back from clientJson to update the equip slot
        // locally, so these fields are what it reads.
        GameSocket.SendMessage(ENetModule.CARD, 11, mOnEquipCVo, true);
    }

    public static void OnDecompose(long cardId)
    {
        UIWaiting.Show();
        UICardNetVo.OnDecomposeCardCVo mOnDecompose = new UICardNetVo.OnDecomposeCardCVo();
        mOnDecompose.cardOnlyId = cardId;
        GameSocket.SendMessage(ENetModule.CARD, 12, mOnDecompose);

    }

    //卡牌上水晶
    public static void UpCrystalData(long cardID, int itemID, int pos)
    {
        UIWaiting.Show();
        // Crystal, rename and delete-skill requests name the card field onlyCardId, while the
        // earlier requests use cardOnlyId.
        UICardNetVo.UpCrystalDataCVo req = new UICardNetVo.UpCrystalDataCVo();
        req.itemId = itemID;
        req.onlyCardId = cardID;
        req.pos = pos;
        GameSocket.SendMessage(ENetModule.CARD,13,req);
    }

    // 卡牌下水晶
    public static void DownCrystalData(long cardID, int pos)
    {
        UIWaiting.Show();
        UICardNetVo.DownCrystalDataCVo req = new UICardNetVo.DownCrystalDataCVo();
        req.onlyCardId = cardID;
        req.pos = pos;
        GameSocket.SendMessage(ENetModule.CARD, 14, req);
    }

    //改名卡牌
    public static void ChangeCardName(long cardID, string name)
    {
        UIWaiting.Show();
        UICardNetVo.ChangeNameCVo req = new UICardNetVo.ChangeNameCVo();
        req.name = name;
        req.onlyCardId = cardID;
        GameSocket.SendMessage(ENetModule.CARD, 15, req,true);

    }

    //删除技能
    public static void DeleteSkill(long cardID, int pos)
    {
        UIWaiting.Show();
        UICardNetVo.DeleteSkillCVo req = new UICardNetVo.DeleteSkillCVo();
        req.onlyCardId = cardID;
        req.skillPos = pos;
        GameSocket.SendMessage(ENetModule.CARD, 16, req);


    }

}
