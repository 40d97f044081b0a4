/*
 * Builds the card screens: a six-stat panel, equipment slots, an info header with level,
 * experience and a model texture, selectable card tiles grouped into rows of five, a job-transfer
 * tile, a skill-learning panel and the card list panel. The views derived from UICardBaseView read
 * an inherited card field and write it into labels when UpdateView is called. Clicks do not change
 * data here. They post MessageCenter messages such as Open_View, Card_Item_OnClick and
 * Card_Item_OnSelect, or they call a callback carried in a CardItemNture passed as init args. List
 * panels get row data from UICardDataMgr and pass it to a LoopGrid of UICardLineItem rows, and
 * each row fills five UICardItem tiles.
 */
using System.Collections.Generic;
using UIFramework;
using System;
using UnityEngine;

/// <summary>
/// Shows six numeric stats of the current card, each from a "Datas/&lt;code&gt;/Value" label that
/// is looked up once when the view is built.
/// </summary>
public class UICardDataView : UICardBaseView
{
    UILabel PhysiqueValue;
    UILabel PowerValue;
    UILabel DeftValue;
    UILabel SolidValue;
    UILabel MagicValue;
    UILabel LuckyValue;

    public UICardDataView(GameObject go):base(go)
    {
        PhysiqueValue = GameObjectUtil.FindChildComponent<UILabel>(go, "Datas/TZ/Value");
        PowerValue = GameObjectUtil.FindChildComponent<UILabel>(go, "Datas/LL/Value");
        DeftValue = GameObjectUtil.FindChildComponent<UILabel>(go, "Datas/LQ/Value");
        SolidValue = GameObjectUtil.FindChildComponent<UILabel>(go, "Datas/JS/Value");
        MagicValue = GameObjectUtil.FindChildComponent<UILabel>(go, "Datas/ML/Value");
        LuckyValue = GameObjectUtil.FindChildComponent<UILabel>(go, "Datas/XY/Value");
        // The lambda reads card when the click happens, not when it is built, so it uses whichever
        // card the view shows at that moment. The card's onlyId is stored in UIBagDataMgr before
        // the open message is posted, so it is already in place when Card_UseItem is requested.
        MyEventListener.Get(GameObjectUtil.FindChild(go, "cultureBtn")).onClick = (GameObject g) =>
        {
            //使用物品
            PureSingleton<UIBagDataMgr>.instance.OnSelectCard = card.onlyId;
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Card_UseItem);
        };
    }

    public override void UpdateView()
    {
        // Each stat is written with plain ToString and no formatting or localization.
        PhysiqueValue.text = card.physique.ToString();
        PowerValue.text = card.power.ToString();
        DeftValue.text = card.deft.ToString();
        SolidValue.text = card.solid.ToString();
        MagicValue.text = card.magic.ToString();
        LuckyValue.text = card.lucky.ToString();
    }
}



/// <summary>
/// A single equipment slot that shows only an icon; UICardEquipItem extends it with name, quality
/// and attribute lines.
/// </summary>
public class UICardEquipIcon
{

    public UICardEquipIcon(GameObject go)
    {
        this.go = go;
        EquipIcon = GameObjectUtil.FindChildComponent<UITexture>(go, "EquipIcon");
    }

    protected UITexture EquipIcon;
    internal int index;
    internal CardVo card;

    internal GameObject go;
    internal EquipCfg equip;
    internal ItemCfg item;

    /// <summary>
    /// Looks up itemID in the item config. Only an item of type Equip gets an EquipCfg, which is
    /// found through the item's useArg. Any other result clears equip and the icon. Because item is
    /// kept even when it is not an Equip, subclasses must test equip rather than item to decide
    /// whether the slot is empty. Callers pass 0 for empty slots.
    /// </summary>
    public virtual void UpdateItem(CardVo card, int index, int itemID)
    {
        this.card = card;
        this.index = index;
        item = ItemCfgHelper.instance.GetCfg(itemID);
        if (item != null && item.type == EItemType.Equip)
        {
            var id = item.useArg;
            equip = EquipCfgHelper.instance.GetCfg(id);
            EquipIcon.mainTexture = AssetMgr.LoadIcon(item.icon);
        }
        else
        {
            equip = null;
            EquipIcon.mainTexture = null;
        }
    }
}


public class UICardEquipItem : UICardEquipIcon
{
    public UICardEquipItem(GameObject go)
        : base(go)
    {
        quality = GameObjectUtil.FindChildComponent<UISprite>(go, "quality");
        Ename = GameObjectUtil.FindChildComponent<UILabel>(go, "Ename");

        Atype1_GO = GameObjectUtil.FindChild(go, "Atyp1");
        Atype1 = Atype1_GO.GetComponent<UILabel>();
        AValue1 = GameObjectUtil.FindChildComponent<UILabel>(go, "Atyp1/Value");

        Atype2_GO = GameObjectUtil.FindChild(go, "Atyp2");
        Atype2 = Atype2_GO.GetComponent<UILabel>();
        AValue2 = GameObjectUtil.FindChildComponent<UILabel>(go, "Atyp2/Value");

        NoEqu = GameObjectUtil.FindChild(go, "NoEqu");
        // Opens the equipment change view with the card's onlyId, this slot's index and the
        // current item id, or 0 when no item resolved, plus a trailing 0. The values are read when
        // the click happens.
        MyEventListener.Get(go).onClick = (GameObject g) =>
        {
            //更换装备
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Card_ChangeEquip, card.onlyId, index, item==null?0:item.id , 0);
        };
    }
    protected UISprite quality;
    protected UILabel Ename;
    protected GameObject Atype1_GO;
    protected UILabel Atype1;
    protected UILabel AValue1;
    protected GameObject Atype2_GO;
    protected UILabel Atype2;
    protected UILabel AValue2;
    protected GameObject NoEqu;

    /// <summary>
    /// The base call must run first, because it sets item and equip, which everything below reads.
    /// </summary>
    public override void UpdateItem(CardVo card, int index, int itemID)
    {
        base.UpdateItem(card, index, itemID);

        var isNone = equip == null;
        // Both attribute rows are turned on here for any equipped slot and then narrowed by
        // attribute count below. For example, with myAttribute.Count of 1, row one stays visible
        // and row two is hidden and keeps its old text.
        Atype1_GO.SetActive(!isNone);
        Atype2_GO.SetActive(!isNone);
        NoEqu.SetActive(isNone);
        if (!isNone)
        {
            Ename.text = item.name;
            quality.spriteName = UIBagUtil.GetQuality(item.quality);

            Atype1_GO.SetActive(equip.myAttribute.Count > 0);
            Atype2_GO.SetActive(equip.myAttribute.Count > 1);
            if (equip.myAttribute.Count > 0)
            {
                Atype1.text = UICardUtil.GetAttributeName(equip.myAttribute[0].type);
                AValue1.text = equip.myAttribute[0].num.ToString();
            }
            if (equip.myAttribute.Count > 1)
            {
                Atype2.text = UICardUtil.GetAttributeName(equip.myAttribute[1].type);
                AValue2.text = equip.myAttribute[1].num.ToString();
            }
        }
        else
        {
            // An empty slot shows the NoneEquip text and the quality sprite for
            // EItemQuality.Write.
            Ename.text = UICardUtil.NoneEquip();
            quality.spriteName = UIBagUtil.GetQuality(EItemQuality.Write);
        }
    }
}


/// <summary>
/// Equipment page: one UICardEquipItem per child of "4Grid". The children must be named
/// PART_Equipment0, PART_Equipment1 and so on up to the child count.
/// </summary>
public class UICardEquipView : UICardBaseView
{
    List<UICardEquipItem> equipList = new List<UICardEquipItem>();


    public UICardEquipView(GameObject go)
        : base(go)
    {
        var grid = GameObjectUtil.FindChildTF(go, "4Grid");
        for (int i = 0; i < grid.childCount; i++)
        {
            equipList.Add(new UICardEquipItem(GameObjectUtil.FindChildGO(grid, "PART_Equipment" + i)));
        }
    }

    /// <summary>
    /// Slots past the end of card.equipList are filled with item id 0 and show as empty. For
    /// example, four slots and two equipped ids give ids for slots 0 and 1, and empty for slots 2
    /// and 3.
    /// </summary>
    public override void UpdateView()
    {
        for (int i = 0; i < equipList.Count; i++)
        {
            if (i >= card.equipList.Count)
            {
                equipList[i].UpdateItem(card, i, 0);
            }
            else
                equipList[i].UpdateItem(card, i, card.equipList[i]);
        }
    }
}




/// <summary>
/// Card header with name, job, level, satisfaction number, experience text and bar, a model render
/// texture, and four equipment icons named Equip0 to Equip3.
/// </summary>
public class UICardInfoView : UICardBaseView
{
    public UICardInfoView(GameObject go)
        : base(go)
    {
        for (int i = 0; i < 4; i++)
        {
            equipList.Add(new UICardEquipIcon(GameObjectUtil.FindChild(go, "Equipments/Equip" + i)));
        }
        cardName = GameObjectUtil.FindChildComponent<UILabel>(go, "StarsAndName/Name");
        cardJob = GameObjectUtil.FindChildComponent<UILabel>(go, "StarsAndName/Job");
        cardLevel = GameObjectUtil.FindChildComponent<UILabel>(go, "StarsAndName/Level/Label");
        model = GameObjectUtil.FindChildComponent<UITexture>(go, "model");
        Satisfaction = GameObjectUtil.FindChildComponent<UILabel>(go, "StarsAndName/Image/Label");
        expNum = GameObjectUtil.FindChildComponent<UILabel>(go, "StarsAndName/Exp/ExpNum");
        expValue = GameObjectUtil.FindChildComponent<UISprite>(go, "StarsAndName/Exp/ExpEmptyBar/ExpFullBar");

    }

    UILabel cardName;
    UILabel cardJob;
    UILabel cardLevel;
    UITexture model;
    UIModel CardModel;
    UILabel Satisfaction;
    UILabel expNum;
    UISprite expValue;
    List<UICardEquipIcon> equipList = new List<UICardEquipIcon>();


    public override void UpdateView()
    {
        // The config name is used only when the card's name equals string.Empty; any other value,
        // null included, goes through Language.text. RefreshCardInfo tests for null instead.
        if (card.name == string.Empty)
        {
            cardName.text = card.CardCfg.Name;
        }
        else
        {
            cardName.text = Language.text(card.name);
        }
        cardJob.text = card.CareerCfg.CareerName;
        cardLevel.text = Language.text("ui_caed_lelve", card.level, card.CareerCfg.maxLevel);
        Satisfaction.text = card.meet.ToString();
        var expCfg = card.ExpCfg;
        // The text target is expCfg.exp scaled by the career's expTalent and cut to int, while the
        // bar below divides by the unscaled expCfg.exp. For example, exp 50, cfg exp 100 and
        // talent 1.5 show "50/150" with a bar at 0.5.
        expNum.text = TextUtil.GetProgressText(card.exp, (int)(expCfg.exp * card.CareerCfg.expTalent), false);
        // Both operands are cast to float so the fill is a fraction and not an integer division
        // result of 0.
        expValue.fillAmount = (float)card.exp / (float)expCfg.exp;

        //加载模型
        SetModel();
        // SetModel must run first, because CardModel is null until its first call.
        model.mainTexture = CardModel.modelTexture;
    }


    /// <summary>
    /// The UIModel is built once on the first call; later calls reuse it and only swap the career
    /// config.
    /// </summary>
    void SetModel()
    {
        if (CardModel == null)
        {
            CardModel = new UIModel(card.CareerCfg, false);
        }
        else
        {
            CardModel.UpdateModel(card.CareerCfg);
        }
    }


    /// <summary>
    /// Previews a level gain without changing the card. It shows level plus levelNum and the
    /// experience target from that level's config. For example, level 5 with levelNum 2 shows level
    /// 7 and the level 7 target. The bar fill is not touched, and the next UpdateView restores the
    /// real values.
    /// </summary>
    public void OnLevelUpTemp(int levelNum)
    {
        cardLevel.text = Language.text("ui_caed_lelve", card.level + levelNum, card.CareerCfg.maxLevel);
        var ExpCfg = CardExpCfgHelper.instance.GetCfg(card.level + levelNum);
        expNum.text = TextUtil.GetProgressText(card.exp, (int)(ExpCfg.exp * card.CareerCfg.expTalent), false);
    }

    /// <summary>
    /// Refreshes only the name label. Unlike UpdateView, it falls back to the config name when the
    /// name is null.
    /// </summary>
    public void RefreshCardInfo()
    {
        if(card.name==null)
        {
            cardName.text = card.CardCfg.Name;
        }
        else
        {
            cardName.text = Language.text(card.name);
        }

    }

    /// <summary>
    /// UpdateView does not touch the equipment icons, so callers must run this separately. Slots
    /// without an entry in card.equipList get id 0 and show no icon.
    /// </summary>
    public void UpdateEquip()
    {
        for (int i = 0; i < equipList.Count; i++)
        {
            if (i < card.equipList.Count)
            {
                equipList[i].UpdateItem(card, i, card.equipList[i]);
            }
            else
            {
                equipList[i].UpdateItem(card, i, 0);
            }
        }
    }
}

/**
 * 各种类型的卡牌数据
 */
public class CardItemData
{
    /// <summary>
    /// Each constructor clears all three fields and then sets just one, so an instance carries
    /// exactly one source: a card config, an owned card, or a career.
    /// </summary>
    public CardCfg Cfg;
    public CardVo CardVo;
    public CareerCfg Caree;
    public CardItemData(CardCfg cfg)
    {
        ClearData();
        this.Cfg = cfg;
    }
    public CardItemData(CardVo vo) {
        ClearData();
        this.CardVo = vo;
    }
    public CardItemData(CareerCfg vo)
    {
        ClearData();
        this.Caree = vo;
    }
    private void ClearData()
    {
        this.CardVo = null;
        Cfg = null;
        Caree = null;
    }
}

/**
 * 选择卡片界面
 */
public class UICardItem : GridPartItem<CardItemData>, IDispose
{
    /// <summary>
    /// Taken from initArgs[0] when bound. It decides whether a click calls a callback or posts
    /// Card_Item_OnClick, and whether the team marker and state label are shown.
    /// </summary>
    private CardItemNture nture;
    public UICardItem()
    {

    }
    /// <summary>
    /// Used for tiles created directly by a row rather than by a grid; they bind with no parent
    /// panel.
    /// </summary>
    public UICardItem(GameObject go, params object[] initArgs)
    {
        OnBindItemElements(go, null, initArgs);
    }
    internal CardVo card;//用于维护数据，决定是否返回卡牌状态
    internal CardCfg cardCfg;
    internal CareerCfg CareeCfg;//用于维护数据
    UITexture Head;
    GameObject Heart;
    UILabel AddNum;
    UILabel Level;
    GameObject Set;
    /// <summary>
    /// Selection is the active flag of the "selected" child. Every set posts Card_Item_OnSelect
    /// with the current card, even when the value is unchanged or card is null; SetSelect filters
    /// out unchanged values.
    /// </summary>
    public bool IsSelect
    {
        get
        {
            return selected.activeSelf;
        }
        set
        {
            
            selected.SetActive(value);
            MessageCenter.PostMessage(EMessage.Card_Item_OnSelect, card);

        }
    }
    GameObject selected;
    UILabel StateLabel;
    GameObject StateBg;
    GameObject LvBg;//背景图
    UISprite CardBg;
    /// <summary>
    /// A callback in the CardItemNture takes priority on click; without args or without a callback,
    /// the click posts Card_Item_OnClick with this tile.
    /// </summary>
    public override void OnBindItemElements(GameObject go, UIBasePanel parent, params object[] initArgs)
    {
        base.OnBindItemElements(go, parent);
        if (initArgs != null && initArgs.Length > 0)
        {
            nture = initArgs[0] as CardItemNture;
            if (nture.callBack != null)
            {
                MyEventListener.Get(go).onClick = delegate(GameObject g)
                {
                    nture.callBack(this);
                };
            }
            else
            {
                MyEventListener.Get(go).onClick = delegate(GameObject g)
                {
                    MessageCenter.PostMessage(EMessage.Card_Item_OnClick, this);
                };
            }

        }
        else
        {
            MyEventListener.Get(go).onClick = delegate(GameObject g)
            {
                MessageCenter.PostMessage(EMessage.Card_Item_OnClick, this);
            };
        }

        Head = GameObjectUtil.FindChildComponent<UITexture>(go, "Texture");
        Heart = GameObjectUtil.FindChild(go, "Heart");
        AddNum = GameObjectUtil.FindChildComponent<UILabel>(Heart, "Label");
        Level = GameObjectUtil.FindChildComponent<UILabel>(go, "Lvdi/LV");
        LvBg = GameObjectUtil.FindChild(go, "Lvdi");
        selected = GameObjectUtil.FindChild(go, "selected");
        Set = GameObjectUtil.FindChild(go, "Set");
        StateLabel = GameObjectUtil.FindChildComponent<UILabel>(go, "State/StateLabel");
        StateBg = GameObjectUtil.FindChild(go, "State");
        // The frame sprite sits on the tile's root object, not on a child.
        CardBg = go.GetComponent<UISprite>();
    }




    /// <summary>
    /// Uses the first non-null source in the order Cfg, CardVo, Caree. If all three are null,
    /// nothing is updated and the tile keeps its previous display.
    /// </summary>
    public override void UpdateItem(CardItemData itemData)
    {
        if (itemData.Cfg != null)
        {
            UpdateItem(itemData.Cfg);
        }
        else if (itemData.CardVo != null)
        {
            UpdateItem(itemData.CardVo);
        }
        else if (itemData.Caree != null)
        {
            UpdateItem(itemData.Caree);
        }
    }
    /// <summary>
    /// Shows a card config as a preview: level text fixed at 1, no transfer heart and no team
    /// marker. A null config shows the empty tile. ClearDatas runs first so that RefreshItem later
    /// sees only cardCfg set.
    /// </summary>
    public void UpdateItem(CardCfg card)
    {
        ClearDatas();
        cardCfg = card;
        if (cardCfg == null)
        {
            UpdateItem();
            return;
        }

        go.SetActive(true);
        Head.mainTexture = AssetMgr.LoadIcon(card.Career.icon);
        // The frame sprite name is a fixed prefix followed by the star count, so star 3 selects
        // the sprite ending in "-3".
        CardBg.spriteName = "人物底框-" + card.Career.star;
        Heart.SetActive(false);
        LvBg.SetActive(true);
        Level.text = UICardUtil.GetLevelText(1);
        Set.SetActive(false);
        // The implicit Unity object bool check lets tiles without a State child skip the state
        // display.
        if (StateLabel)
        {
            StateLabel.text = string.Empty;
        }


    }

    public void UpdateItem(CardVo cardVo)
    {
        ClearDatas();
        card = cardVo;
        if (cardVo == null)
        {
            UpdateItem();
            return;
        }
        go.SetActive(true);
        Head.mainTexture = AssetMgr.LoadIcon(cardVo.CareerCfg.icon);
        CardBg.spriteName = "人物底框-" + cardVo.CareerCfg.star;
        // The heart shows only when Transfer is above 0. AddNum is written in every case, so
        // Transfer 2 shows "+2", and Transfer 0 writes "+0" under a hidden heart.
        Heart.SetActive(cardVo.Transfer > 0);
        AddNum.text = "+" + cardVo.Transfer;
        LvBg.SetActive(true);
        Level.text = UICardUtil.GetLevelText(cardVo.level);
        Set.SetActive(false);
        if (nture != null && nture.isHaveSetIcon)
        {
            // The team marker shows when the current battle team has a member with the same cardId
            // as this card.
            Set.SetActive(battle.BattleTeamMgr.instance.CurrentTeam.Find(member => { return member.cardId == cardVo.cardId; }) != null);
        }

        if (selected)
        {
            // Writes the flag's own value back directly instead of through IsSelect, so no select
            // message is posted. Selection belongs to the tile, so a reused tile keeps it for
            // whatever card it now shows.
            selected.SetActive(IsSelect);
        }

        if (StateLabel)
        {
            StateLabel.text = string.Empty;
            // The background shows for any state other than None, but it is hidden again below
            // unless nture asks for states. Only four states get text; any other state shows the
            // background with an empty label.
            StateBg.SetActive(card.CurrentState != CardState.None);
            if (nture != null && nture.isHaveState)
            {
                switch (card.CurrentState)
                {
                    case CardState.None:
                        break;
                    case CardState.MonsterTask:
                        StateLabel.text = Language.text("ui_card_state_task");
                        break;
                    case CardState.CaveTask:
                        StateLabel.text = Language.text("ui_card_state_cave");
                        break;
                    case CardState.Dead:
                        StateLabel.text = Language.text("ui_card_state_dead");
                        break;
                    case CardState.Mercenary:
                        StateLabel.text = Language.text("ui_card_state_mercenary");
                        break;
                    default:
                        break;
                }
            }
            else
            {
                StateBg.SetActive(false);
            }
        }
    }

    /// <summary>
    /// A cardId of 0 means an empty drop slot. Otherwise the id is resolved to a card config, and a
    /// null lookup result also ends in the empty tile through the CardCfg overload.
    /// </summary>
    public void UpdateItem(DropOutCfg dropCfg)
    {
        if (dropCfg.cardId == 0)
        {
            UpdateItem();
        }
        else
        {
            var item = CardCfgHelper.instance.GetCfg(dropCfg.cardId);
            UpdateItem(item);
        }
    }


    /// <summary>
    /// Shows a career as a tile with no level background, no heart and no state. Only CareeCfg is
    /// kept, which UICardListPanel.OnItemClick uses to open the Pokedex view.
    /// </summary>
    public void UpdateItem(CareerCfg cfg)
    {
        go.SetActive(true);
        ClearDatas();
        CareeCfg = cfg;
        StateBg.SetActive(false);
        Head.mainTexture = AssetMgr.LoadIcon(cfg.icon);
        CardBg.spriteName = "人物底框-" + cfg.star;
        LvBg.SetActive(false);
        Heart.SetActive(false);
        if (selected)
        {
            selected.SetActive(IsSelect);
        }
    }

    /// <summary>
    /// Drops the head texture reference so the tile no longer holds the loaded icon.
    /// </summary>
    public void Dispose()
    {
        if (Head)
        {
            Head.mainTexture = null;
        }
    }

    /// <summary>
    /// Empty tile: the object stays active with the base "-1" frame. Selection is cleared directly
    /// on the object, so no select message is posted.
    /// </summary>
    internal void UpdateItem()
    {
        ClearDatas();
        go.SetActive(true);
        Head.mainTexture = null;
        CardBg.spriteName = "人物底框-1";
        Heart.SetActive(false);
        Level.text = string.Empty;
        Set.SetActive(false);
        selected.SetActive(false);
        LvBg.SetActive(false);

        if (StateLabel)
        {
            StateBg.SetActive(false);
            StateLabel.text = string.Empty;
        }
    }

    /// <summary>
    /// Rebinds from whichever source is stored. A tile that was showing a career has neither card
    /// nor cardCfg set, so it falls through to the empty tile.
    /// </summary>
    public override void RefreshItem()
    {
        if (card != null)
        {
            UpdateItem(card);
        }
        else if (cardCfg != null)
        {
            UpdateItem(cardCfg);
        }
        else
        {
            UpdateItem();
        }
    }

    /// <summary>
    /// Posts the select message only when the value actually changes.
    /// </summary>
    public void SetSelect(bool value)
    {
        if (IsSelect != value)
        {
            IsSelect = value;
        }
    }

    /// <summary>
    /// Every UpdateItem overload that binds data calls this first, so only the newest source
    /// remains set.
    /// </summary>
    public void ClearDatas()
    {
        card = null;
        cardCfg = null;
        CareeCfg = null;
    }
}

/// <summary>
/// cfg可以是转职职业
/// </summary>
public class UICardJobItem : GridPartItem<TransferCfg>,IDispose
{
    public UICardJobItem()
    {

    }

    /// <summary>
    /// Binds the transfer tile. A click opens the transfer view with the config bound when the
    /// click happens, which is null for an empty tile.
    /// </summary>
    public override void OnBindItemElements(GameObject go, UIBasePanel parent, params object[] initArgs)
    {
        base.OnBindItemElements(go, parent);
        widget = GameObjectUtil.FindChildComponent<UIWidget>(go, "BJ");
        targetIcon = GameObjectUtil.FindChildComponent<UITexture>(go, "JobIcon/Texture");
        targetName = GameObjectUtil.FindChildComponent<UILabel>(go, "JobName");
        satisfyNum = GameObjectUtil.FindChildComponent<UILabel>(go, "NeedItem/Manzugan/NumLabel");
        honorNum = GameObjectUtil.FindChildComponent<UILabel>(go, "NeedItem/Rongyao/NumLabel");
        needItemNum = GameObjectUtil.FindChildComponent<UILabel>(go, "NeedItem/NeedItem/NumLabel");
        needItemIcon = GameObjectUtil.FindChildComponent<UITexture>(go, "NeedItem/NeedItem/Texture");
        targetIconBg = GameObjectUtil.FindChildComponent<UISprite>(go, "JobIcon");
        MyEventListener.Get(go).onClick = (GameObject g) =>
        {
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Card_Transfer, transfer);
        };
    }


    TransferCfg transfer;
    UITexture targetIcon;
    UILabel targetName;
    UILabel satisfyNum;
    UILabel honorNum;
    UITexture needItemIcon;
    UILabel needItemNum;
    UISprite targetIconBg;


    public override void UpdateItem(TransferCfg itemData)
    {
        // Stored before the null check so that an empty tile's click passes null.
        transfer = itemData;

        if (itemData == null)
        {
            UpdateItem();
            return;
        }
        var cfg = CareerCfgHelper.instance.GetCfg(itemData.targetCareer);
        targetIcon.mainTexture = AssetMgr.LoadIcon(cfg.icon);
        targetName.text = cfg.CareerName;
        // Each requirement is shown plainly when met. When it is not met, the number is prefixed
        // with the [ff0000] color tag, so needHonor 100 with 80 honor shows "[ff0000]100".
        satisfyNum.text = PureSingleton<UICardDataMgr>.instance.CheckMeetNum(itemData.needMeet) ? itemData.needMeet.ToString() : "[ff0000]" + itemData.needMeet;
        honorNum.text = PureSingleton<UIBagDataMgr>.instance.GetItemNum(MoneyType.Honor) >= itemData.needHonor ? itemData.needHonor.ToString() : "[ff0000]" + itemData.needHonor;
        // Only the first required item is shown, or else the first required card with a count of
        // "1". When neither list has entries, the icon and count keep their previous values.
        if(itemData.NeedItem.Count>0)
        {
            needItemIcon.mainTexture = AssetMgr.LoadIcon(ItemCfgHelper.instance.GetTextureName(itemData.NeedItem[0].item));
            needItemNum.text = PureSingleton<UIBagDataMgr>.instance.GetItemNum(itemData.NeedItem[0].item) >= itemData.NeedItem[0].num?itemData.NeedItem[0].num.ToString() : "[ff0000]" + itemData.NeedItem[0].num;
        }
        else if(itemData.NeedCard.Count > 0)
        {
            needItemIcon.mainTexture = AssetMgr.LoadIcon(CardCfgHelper.instance.GetCfg(itemData.NeedCard[0]).Career.icon);
            needItemNum.text = "1";
        }
        targetIconBg.spriteName = "人物底框-" + cfg.star;
    }

    /// <summary>
    /// Empty tile: clears the icon, name and counts; the frame sprite is left as it was.
    /// </summary>
    public void UpdateItem()
    {
        targetIcon.mainTexture = null;
        targetName.text = string.Empty;
        satisfyNum.text = "0";
        honorNum.text = "0";
        needItemIcon.mainTexture = null;
        needItemNum.text = "0";
    }

    public void Dispose()
    {
   }
}

/// <summary>
/// Secondary panel for learning a skill. It lists candidate cards from GetSkillList for the target
/// card. Picking one shows that card's best skill and its required satisfaction, and the confirm
/// button runs OnLearn.
/// </summary>
public class UICardLearnSkillPanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnLearn;
    protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIPanelType.Secondary;
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
    }
    internal CardVo card;
    internal int index;
    internal CardVo OnSelectMonster;
    UICardSkillItem skillItem;
    LoopGrid<UICardLineItem, CardLineData> listView;
    UILabel needManZu;
    protected override void OnBindPanelElements()
    {
        listView = new LoopGrid<UICardLineItem, CardLineData>(GameObjectUtil.FindChildGO(transform, "PropsList/DragPanel/Grid"),
            "UI_Card/CardLine", GameObjectUtil.FindChildComponent<UIScrollView>(transform, "PropsList/DragPanel"));
        listView.SetGridMessage(102, 108, 1);
        skillItem = new UICardSkillItem(GameObjectUtil.FindChildGO(transform, "Panel/PART_SKills"));
        needManZu = GameObjectUtil.FindChildComponent<UILabel>(transform, "Panel/NeedManzu/Label");
    }


    /// <summary>
    /// Clears every row's selection first, so at most one tile is selected after the click.
    /// Selecting the tile then posts Card_Item_OnSelect with its card.
    /// </summary>
    public void OnItemClick(UICardItem item)
    {
        if (item != null)
        {
            listView.itemList.ForEach(line => { line.SetAllNotSelect(); });
            item.SetSelect(true);
        }
    }


    /// <summary>
    /// A null card resets the panel. Otherwise the pick is stored both here and in
    /// UICardDataMgr.OnSelectMonster by cardId, and the needed satisfaction comes from the SkillCfg
    /// of the card's best skill.
    /// </summary>
    public void OnItemSelcet(CardVo card)
    {
        if (card == null)
        {
            ClearSelect();
            needManZu.text = "0";
        }
        else
        {
            OnSelectMonster = card;
            PureSingleton<UICardDataMgr>.instance.OnSelectMonster = card.cardId;
            skillItem.UpdateItem(card, 0, card.GetBestSkillID());
            needManZu.text = SkillCfgHelper.instance.GetCfg(card.GetBestSkillID()).needMeet.ToString();
        }
    }
    protected override void AddDelegate()
    {
        // OnLearn is read when this runs, so the owner must assign it before delegates are added;
        // a later assignment is not picked up.
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "ConfirmBtn")).onClick = OnLearn;
    }
    public override void InitData(object par,object par2)
    {
        card = par as CardVo;
        // par2 is unboxed directly and must be a boxed int, otherwise the cast throws.
        index = (int)par2;
    }

    /// <summary>
    /// The old pick is cleared before new rows load, so no stale selection carries over into the
    /// fresh list.
    /// </summary>
    protected override void OnShowPanel()
    {
        ClearSelect();
        listView.ResetData(PureSingleton<UICardDataMgr>.instance.GetSkillList(card));
        needManZu.text = "0";
    }
    protected override void OnHidePanel()
    {
        ClearSelect();
    }

    /// <summary>
    /// Resets the skill view, every row's tiles and both stored picks. Tiles post a select message
    /// only if they were selected before.
    /// </summary>
    void ClearSelect()
    {
        skillItem.UpdateItem((CardVo)null, 0);
        listView.ForeachItem(line => { line.SetAllNotSelect(); });
        OnSelectMonster = null;
        PureSingleton<UICardDataMgr>.instance.OnSelectMonster = 0;

    }
}


/// <summary>
/// One grid row of tile data. UICardLineItem shows at most its first five entries.
/// </summary>
public class CardLineData
{
    public List<CardItemData> datas = new List<CardItemData>();
    public CardLineData()
    {

    }
    public CardLineData(List<CardItemData> datas)
    {
        this.datas = datas;
    }
}

public class UICardLineItem : GridPartItem<CardLineData>, IDispose
{

    UISprite LineSprite;
    GameObject LockItem;
    List<UICardItem> allItem = new List<UICardItem>();
    public UICardLineItem()
    {

    }
    /// <summary>
    /// The same initArgs go to all five tiles, so they share one CardItemNture and click routing.
    /// </summary>
    public override void OnBindItemElements(GameObject go, UIBasePanel parent, params object[] initArgs)
    {
        base.OnBindItemElements(go, parent, initArgs);
        for (int i = 0; i < 5; i++)
        {
            allItem.Add(new UICardItem(GameObjectUtil.FindChild(go, "PART_Card" + i), initArgs));
        }
        LineSprite = go.GetComponent<UISprite>();
        LockItem = GameObjectUtil.FindChild(go, "LockItem");
        MyEventListener.Get(LockItem).onClick = (GameObject g) =>
        {
            UICardUtil.BuyCount();
        };
    }

    public override void UpdateItem(CardLineData itemData)
    {
        // Only rows with an even index show the line sprite, so index 0 is shown and index 1 is
        // hidden.
        LineSprite.enabled = index % 2 == 0;
        // A null row is drawn as the lock row: tiles are hidden, the lock button is shown and
        // calls BuyCount, and the row's widget becomes the lock widget.
        if (itemData == null)
        {
            allItem.ForEach(item => { item.go.SetActive(false);});
            LockItem.SetActive(true);
            widget = LockItem.GetComponent<UIWidget>();
            return;
        }
        LockItem.SetActive(false);
        var itemCount = allItem.Count;
        var addCount = itemData.datas.Count;
        // Tiles past the row's data count show the empty tile. For example, three entries fill
        // tiles 0 to 2 and empty tiles 3 and 4.
        for (int i = 0; i < itemCount; i++)
        {
            if (i >= addCount)
            {
                allItem[i].UpdateItem();
            }
            else
            {
                allItem[i].UpdateItem(itemData.datas[i]);
            }
        }
        // The row's widget is the first tile's widget, switched on after the lock branch may have
        // replaced it.
        widget = allItem[0].go.GetComponent<UIWidget>();
        widget.enabled = true;
    }

    public void Dispose()
    {
        if (allItem != null)
        {
            allItem.ForEach(item => { item.Dispose(); });
        }
    }

    public void SetAllNotSelect()
    {
        allItem.ForEach(item => { item.SetSelect(false); });
    }
}

/// <summary>
/// First-level panel listing owned cards for CardRule.Role, or Pokedex careers for
/// CardRule.Pokedex, in rows of five with three filter tabs.
/// </summary>
public class UICardListPanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnClose;
    public UIEventListener.VoidDelegate OnAdd;
    LoopGrid<UICardLineItem, CardLineData> cardGrid;
    CardItemNture nture;
    UIGroup CardTapGroup;
    UILabel MaxnumLabel;
    CardRule Type;
    UILabel Title;
    GameObject MaxNum;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIPanelType.First;
        m_PanelProperty.bgMode = UIPanelBgMode.IndistinctBg_NotEvent;
    }

    protected override void OnBindPanelElements()
    {
        Title = GameObjectUtil.FindChildComponent<UILabel>(transform, "BJ/Title/Label");
        MaxNum = GameObjectUtil.FindChildGO(transform, "MaxNum");
        cardGrid = new LoopGrid<UICardLineItem, CardLineData>(GameObjectUtil.FindChildGO(transform, "Scroll View/Grid"),
            "UI_Card/CardLine", GameObjectUtil.FindChildComponent<UIScrollView>(transform, "Scroll View"));
        nture = new CardItemNture(true, false);
        // This CardItemNture goes to every row and, through each row, to all five of its tiles.
        cardGrid.SetInitArgs(nture);
        cardGrid.SetGridMessage(102, 108, 1);
        List<GameObject> list = new List<GameObject>();
        // Tab buttons are numbered 1 to 3; UIGroup reports the chosen tab to OnTapChange as an
        // index.
        for (int i = 1; i <= 3; i++)
        {
            list.Add(GameObjectUtil.FindChildGO(transform,"TapSelect/Guide_Card_TapBtn"+ i));
        }
        CardTapGroup = new UIGroup(list, OnTapChange);
        MaxnumLabel = GameObjectUtil.FindChildComponent<UILabel>(transform,"MaxNum/MaxnumLabel");
    }
    //列表界面

    public void OnItemClick(UICardItem item)
    {
        if(item.card!=null)
        {
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Card, item.card);
        }
        else if(item.CareeCfg!=null)
        {
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Pokedex, item.CareeCfg);
        }
    }
    public override void InitData(object par)
    {
        Type = (CardRule)par;
    }
    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "BJ/ClosedBtn")).onClick = OnClose;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "MaxNum/AddBtn")).onClick = OnAdd;
    }

    /// <summary>
    /// The tab index is cast to UICardTapRule, and Type selects the data source. Any other Type
    /// leaves the grid unchanged.
    /// </summary>
    void OnTapChange(int index)
    {
        UICardTapRule rule = (UICardTapRule)index;
        if (Type == CardRule.Role)
        {
            var list = PureSingleton<UICardDataMgr>.instance.GetLineDatas(rule);
            cardGrid.ResetData(list);
        }
        else if (Type == CardRule.Pokedex)
        {
            var list = PureSingleton<UICardDataMgr>.instance.GetPokedexLineDatas(rule);
            cardGrid.ResetData(list);
        }
    }

    protected override void OnShowPanel()
    {
        // Every show resets to the first tab and reloads the rows, which relies on Type having
        // been set by InitData first.
        CardTapGroup.Change(0);
        if (Type == CardRule.Role)
        {
            Title.text = Language.text("UI_Card_Panel");
            MaxNum.SetActive(true);
            OnSetNum();
        }
        else if (Type == CardRule.Pokedex)
        {
            Title.text = Language.text("UI_Pokedex_Panel");
            MaxNum.SetActive(false);
        }
    }

    internal void OnRefresh()
    {
        // Re-selects the current tab to reload its rows, then refreshes the count label.
        CardTapGroup.Change(CardTapGroup.value);
        OnSetNum();
    }

    internal void OnSetNum()
    {
        // Shows the number of owned cards against the current card limit.
        MaxnumLabel.text = TextUtil.GetProgressText(PureSingleton<UICardDataMgr>.instance.AllCardList.Count, PureSingleton<UICardDataMgr>.instance.currCardLimit, false);
    }
}
