/*
 * Upgrade tab of the card panel, driven by holding AddBtn. Pressing starts a coroutine on the
 * parent panel that counts how many levels the player's TeamExp can pay for, adding one every half
 * second. Releasing stops it and sends a single CardUpgrade request with that count. Each change
 * of the count posts Card_LevelUp_Temp and replays the experience bar through UpdateEXPNum and
 * FillChange, which runs on the timer's frame loop until the bar fills. UpdateView redraws the
 * stats and resets the count to 0.
 */
using System.Collections;
using UIFramework;
using UnityEngine;

public class UICardUpgradeView : UICardBaseView
{
    private IEnumerator myEnumerator;

    private GameObject AddLv;
    private GameObject MaxLv;
    private GameObject AddBtn;
    private UILabel AddBtnText;
    private UILabel HPValue;
    private UILabel ATKValue;
    private UILabel DEFValue;
    private UILabel MTKValue;
    private UILabel ExpNum;
    private UISprite ExpValue;
    private int upLevelNum;

    private ParticleSystem myStstem;

    /// <summary>
    /// Every assignment, including resets to 0, posts the value and redraws the experience bar, so
    /// setting this has effects beyond storing.
    /// </summary>
    private int UpLevelNum
    {
        get { return upLevelNum; }
        set
        {
            upLevelNum = value;
            MessageCenter.PostMessage(EMessage.Card_LevelUp_Temp, value);
            UpdateEXPNum(value);
        }
    }
    private bool isPlayFinsh = true;
    public UICardUpgradeView(GameObject go, UIBasePanel parent) : base(go, parent)
    {
        AddLv = GameObjectUtil.FindChild(go, "AddLv");
        MaxLv = GameObjectUtil.FindChild(go, "MaxLV");
        AddBtn = GameObjectUtil.FindChild(go, "AddBtn");
        AddBtnText = GameObjectUtil.FindChildComponent<UILabel>(go, "AddBtn/Label");
        HPValue = GameObjectUtil.FindChildComponent<UILabel>(go, "Datas/HP/Value");
        ATKValue = GameObjectUtil.FindChildComponent<UILabel>(go, "Datas/ATK/Value");
        DEFValue = GameObjectUtil.FindChildComponent<UILabel>(go, "Datas/DEF/Value");
        MTKValue = GameObjectUtil.FindChildComponent<UILabel>(go, "Datas/MTK/Value");
        ExpNum = GameObjectUtil.FindChildComponent<UILabel>(go, "AddLv/Exp/ExpNum");
        ExpValue = GameObjectUtil.FindChildComponent<UISprite>(go, "AddLv/Exp/ExpEmptyBar/ExpFullBar");
        MyEventListener.Get(GameObjectUtil.FindChild(go, "AddBtn")).onPress = OnAddPress;
        myStstem = GameObjectUtil.FindChildComponent<ParticleSystem>(go, "AddLv/Exp/ExpEmptyBar/ExpFullBar/Particle System");
    }

    /// <summary>
    /// Coroutines run on the parent panel, so the view must be built with a non-null parent, as
    /// UICardPanel does.
    /// </summary>
    private void OnAddPress(GameObject go, bool state)
    {
        if (state)
        {
            myEnumerator = _OnPress();
            parent.StartCoroutine(myEnumerator);
        }
        else
        {
            // On release, a count above zero sends the upgrade; a count of 0 (max level or not
            // enough TeamExp) sends nothing.
            parent.StopCoroutine(myEnumerator);
            if (UpLevelNum > 0)
                UICardRequest.CardUpgrade(card.onlyId, UpLevelNum);
        }
    }

    private IEnumerator _OnPress()
    {
        // At max level no levels are counted; the card id is stored in OnSelectCard and the job
        // selection panel opens instead.
        if (card.level >= card.CareerCfg.maxLevel)
        {
            UpLevelNum = 0;
            PureSingleton<UICardDataMgr>.instance.OnSelectCard = card.onlyId;
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Card_SelectJob);
            yield break;
        }
        // The first level costs the current level's exp times the career's expTalent, cast to int;
        // for example, 100 × 1.5 = 150.
        int currentNeed = (int)(card.ExpCfg.exp * card.CareerCfg.expTalent);
        if (!UIBagUtil.CheckMoneyEnough(MoneyType.TeamExp, currentNeed, true))
        {
            UpLevelNum = 0;
            yield break;
        }
        UpLevelNum = 1;
        MessageCenter.PostMessage(EMessage.Card_LevelUp_Need, currentNeed);
        yield return new WaitForSeconds(0.5f);

        // Each pass adds the next level's cost from the CardExpCfg of card.level + UpLevelNum,
        // with each term truncated on its own. Example: 150 for the first level, then 120 × 1.5 =
        // 180, gives 330; with 300 TeamExp owned the loop stops and one level is kept. The count
        // never exceeds maxLevel - card.level.
        while (true)
        {
            if (card.level + UpLevelNum >= card.CareerCfg.maxLevel)
            {
                yield break;
            }
            CardExpCfg expTemp = BaseCfgHelper<CardExpCfgHelper, CardExpCfg>.instance.GetCfg(card.level + UpLevelNum);
            currentNeed += (int)(expTemp.exp * card.CareerCfg.expTalent);
            if (currentNeed > PureSingleton<UIBagDataMgr>.instance.GetItemNum(MoneyType.TeamExp))
            {
                yield break;
            }
            UpLevelNum++;

            MessageCenter.PostMessage(EMessage.Card_LevelUp_Need, currentNeed);
            yield return new WaitForSeconds(0.5f);
        }
    }

    public override void UpdateView()
    {
        HPValue.text = card.HP.ToString();
        ATKValue.text = card.ATK.ToString();
        DEFValue.text = card.DEF.ToString();
        MTKValue.text = card.MTK.ToString();
        bool fullLv = card.level >= card.CareerCfg.maxLevel;
        AddLv.SetActive(!fullLv);
        MaxLv.SetActive(fullLv);
        // The button is hidden only for a monster card at max level; a non-monster card at max
        // level keeps it, labelled with the max-level text, and pressing it opens job selection.
        AddBtn.SetActive(!fullLv || !(card.CardCfg.cardType == CardType.Monster));
        if (fullLv)
        {
            AddBtnText.text = Language.text("ui_card_maxLv");
        }
        else
        {
            AddBtnText.text = Language.text("ui_card_lvUp");
            // Resetting the count also redraws the bar through UpdateEXPNum; the next line assigns
            // the fill afterwards, so card.exp / ExpCfg.exp is the ratio left showing.
            UpLevelNum = 0;
            ExpValue.fillAmount = (float)card.exp / (float)card.ExpCfg.exp;
        }
    }
    CardExpCfg expTemp;
    int addLv;
    /// <summary>
    /// With addLv 0, shows the current level's progress, where the required amount is exp ×
    /// expTalent × (1 + card_revival_time_coefficient × Transfer); for example, exp 100, expTalent
    /// 1, coefficient 0.1 and Transfer 2 give 120. With addLv above 0, it reuses expTemp from the
    /// previous call, sets addNum to a tenth of the remaining exp, and starts the bar animation by
    /// calling FillChange once and then on each frame loop tick.
    /// </summary>
    public void UpdateEXPNum(int addLv)
    {
        this.addLv = addLv;
        if (addLv == 0)
        {
            expTemp = BaseCfgHelper<CardExpCfgHelper, CardExpCfg>.instance.GetCfg(card.level + addLv);
            ExpNum.text = Language.text("ui_card_expText", card.exp, (int)(expTemp.exp * card.CareerCfg.expTalent + WorldRule.card_revival_time_coefficient * expTemp.exp * card.CareerCfg.expTalent * card.Transfer));
            ExpValue.fillAmount = (float)card.exp / (float)(int)(expTemp.exp * card.CareerCfg.expTalent);
        }
        else
        {
            addNum = (int)(expTemp.exp * card.CareerCfg.expTalent - card.exp) / 10;
            ExpValue.fillAmount = 0;
            times = 0;
            FillChange();
            TimerBaseManager<TimerManager>.instance.DoFrameLoop(1, FillChange);
        }

    }
    int addNum;
    int times;
    /// <summary>
    /// Each call adds 0.1 to the fill and shows addNum × times as progress, so about ten calls fill
    /// the bar. Once full, it loads the config for card.level + addLv, shows 0 of that level's
    /// requirement, empties the bar, restarts the particle effect by switching its object off and
    /// on, and removes itself from the timer.
    /// </summary>
    public void FillChange()
    {
        ExpValue.fillAmount = ExpValue.fillAmount + 0.1f;
        ExpNum.text = Language.text("ui_card_expText", addNum * times, (int)(expTemp.exp * card.CareerCfg.expTalent + WorldRule.card_revival_time_coefficient * expTemp.exp * card.CareerCfg.expTalent * card.Transfer));
        times++;
        // isPlayFinsh stays false while the animation runs and is set back to true when it ends.
        isPlayFinsh = false;
        if (ExpValue.fillAmount >= 1)
        {
            times = 0;
            isPlayFinsh = true;
            expTemp = BaseCfgHelper<CardExpCfgHelper, CardExpCfg>.instance.GetCfg(card.level + addLv);
            ExpNum.text = Language.text("ui_card_expText", 0, (int)(expTemp.exp * card.CareerCfg.expTalent + WorldRule.card_revival_time_coefficient * expTemp.exp * card.CareerCfg.expTalent * card.Transfer));
            ExpValue.fillAmount = 0;
            myStstem.gameObject.SetActive(false);
            myStstem.gameObject.SetActive(true);
            TimerBaseManager<TimerManager>.instance.RemoveHandler(FillChange);
        }
    }
}
