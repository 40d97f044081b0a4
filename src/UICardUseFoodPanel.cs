/*
 * Previews how using a food item would change the current card's attributes. InitData stores the
 * item's UseItemCfg. OnBindPanelElements caches one value label per attribute, plus a delta label
 * and an arrow sprite. On show, the card is read from UICardDataMgr, current values and
 * satisfaction are written, and every delta widget is hidden. Only the attributes whose config
 * delta is non-zero are then revealed, with coloured signed text and an up or down arrow.
 */
using UnityEngine;
using UIFramework;

public class UICardUseFoodPanel : UIBasePanel
{
    /// <summary>
    /// Item config passed in through InitData; it must be set before the panel shows or the deltas
    /// stay hidden.
    /// </summary>
    UseItemCfg cfg;

    CardVo card;

    UILabel manzuValue;

    UILabel TZValue;
    UILabel TZChangeValue;
    UISprite TZChangeSpr;

    UILabel LLValue;
    UILabel LLChangeValue;
    UISprite LLChangeSpr;

    UILabel LQValue;
    UILabel LQChangeValue;
    UISprite LQChangeSpr;

    UILabel JSValue;
    UILabel JSChangeValue;
    UISprite JSChangeSpr;

    UILabel MLValue;
    UILabel MLChangeValue;
    UISprite MLChangeSpr;

    UILabel XYValue;
    UILabel XYChangeValue;
    UISprite XYChangeSpr;

    /// <summary>
    /// Secondary panel whose opaque background handles input events.
    /// </summary>
    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_Event;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        manzuValue = GameObjectUtil.FindChildComponent<UILabel>(transform, "Manzhu/Value");

        TZValue = GameObjectUtil.FindChildComponent<UILabel>(transform, "Datas/TZ/Value");
        TZChangeValue = GameObjectUtil.FindChildComponent<UILabel>(transform, "Datas/TZ/AddValue");
        TZChangeSpr = GameObjectUtil.FindChildComponent<UISprite>(transform, "Datas/TZ/UpOrDown");

        LLValue = GameObjectUtil.FindChildComponent<UILabel>(transform, "Datas/LL/Value");
        LLChangeValue = GameObjectUtil.FindChildComponent<UILabel>(transform, "Datas/LL/AddValue");
        LLChangeSpr = GameObjectUtil.FindChildComponent<UISprite>(transform, "Datas/LL/UpOrDown");

        LQValue = GameObjectUtil.FindChildComponent<UILabel>(transform, "Datas/LQ/Value");
        LQChangeValue = GameObjectUtil.FindChildComponent<UILabel>(transform, "Datas/LQ/AddValue");
        LQChangeSpr = GameObjectUtil.FindChildComponent<UISprite>(transform, "Datas/LQ/UpOrDown");

        JSValue = GameObjectUtil.FindChildComponent<UILabel>(transform, "Datas/JS/Value");
        JSChangeValue = GameObjectUtil.FindChildComponent<UILabel>(transform, "Datas/JS/AddValue");
        JSChangeSpr = GameObjectUtil.FindChildComponent<UISprite>(transform, "Datas/JS/UpOrDown");

        MLValue = GameObjectUtil.FindChildComponent<UILabel>(transform, "Datas/ML/Value");
        MLChangeValue = GameObjectUtil.FindChildComponent<UILabel>(transform, "Datas/ML/AddValue");
        MLChangeSpr = GameObjectUtil.FindChildComponent<UISprite>(transform, "Datas/ML/UpOrDown");

        XYValue = GameObjectUtil.FindChildComponent<UILabel>(transform, "Datas/XY/Value");
        XYChangeValue = GameObjectUtil.FindChildComponent<UILabel>(transform, "Datas/XY/AddValue");
        XYChangeSpr = GameObjectUtil.FindChildComponent<UISprite>(transform, "Datas/XY/UpOrDown");
    }

    public override void InitData(object par)
    {
        cfg = par as UseItemCfg;
    }

    protected override void OnShowPanel()
    {
        // With no current card the panel updates nothing.
        if (PureSingleton<UICardDataMgr>.instance.card == null) return;

        // Hides every delta first so deltas from a previously shown item do not linger for
        // attributes this item leaves unchanged.
        HideAll();

        if (cfg == null)
        {
            OutLog.Log("UseItemCfg Is Null");
            return;
        }
        if (PureSingleton<UICardDataMgr>.instance.card == null) return;
        // The card is re-read on each show, so values always match the manager's current card.
        card = PureSingleton<UICardDataMgr>.instance.card;

        TZValue.text = card.physique.ToString();
        LLValue.text = card.power.ToString();
        LQValue.text = card.deft.ToString();
        JSValue.text = card.solid.ToString();
        MLValue.text = card.magic.ToString();
        XYValue.text = card.lucky.ToString();
        manzuValue.text = card.meet.ToString();

        // Config field names differ from the card's: hp drives the physique row (TZ) and mp the
        // magic row (ML). A zero delta keeps that row's widgets hidden.
        if (cfg.hp != 0)
        {
            TZChangeValue.gameObject.SetActive(true);
            TZChangeSpr.gameObject.SetActive(true);
            TZChangeValue.text = ValueChange(cfg.hp);
            TZChangeSpr.spriteName = SprChange(cfg.hp);
        }

        // cfg.solid feeds the JS row, which displays card.solid.
        if (cfg.solid != 0)
        {
            JSChangeValue.gameObject.SetActive(true);
            JSChangeSpr.gameObject.SetActive(true);
            JSChangeValue.text = ValueChange(cfg.solid);
            JSChangeSpr.spriteName = SprChange(cfg.solid);
        }

        // cfg.power feeds the LL row, which displays card.power.
        if (cfg.power != 0)
        {
            LLChangeValue.gameObject.SetActive(true);
            LLChangeSpr.gameObject.SetActive(true);
            LLChangeValue.text = ValueChange(cfg.power);
            LLChangeSpr.spriteName = SprChange(cfg.power);
        }

        if (cfg.mp != 0)
        {
            MLChangeValue.gameObject.SetActive(true);
            MLChangeSpr.gameObject.SetActive(true);
            MLChangeValue.text = ValueChange(cfg.mp);
            MLChangeSpr.spriteName = SprChange(cfg.mp);
        }

        // cfg.deft feeds the LQ row and cfg.lucky the XY row.
        if (cfg.deft != 0)
        {
            LQChangeValue.gameObject.SetActive(true);
            LQChangeSpr.gameObject.SetActive(true);
            LQChangeValue.text = ValueChange(cfg.deft);
            LQChangeSpr.spriteName = SprChange(cfg.deft);
        }

        if (cfg.lucky != 0)
        {
            XYChangeValue.gameObject.SetActive(true);
            XYChangeSpr.gameObject.SetActive(true);
            XYChangeValue.text = ValueChange(cfg.lucky);
            XYChangeSpr.spriteName = SprChange(cfg.lucky);
        }
    }

    void HideAll()
    {
        TZChangeValue.gameObject.SetActive(false);
        TZChangeSpr.gameObject.SetActive(false);
        LLChangeValue.gameObject.SetActive(false);
        LLChangeSpr.gameObject.SetActive(false);
        LQChangeValue.gameObject.SetActive(false);
        LQChangeSpr.gameObject.SetActive(false);
        JSChangeValue.gameObject.SetActive(false);
        JSChangeSpr.gameObject.SetActive(false);
        MLChangeValue.gameObject.SetActive(false);
        MLChangeSpr.gameObject.SetActive(false);
        XYChangeValue.gameObject.SetActive(false);
        XYChangeSpr.gameObject.SetActive(false);
    }

    /// <summary>
    /// Positive values choose the rising-arrow sprite and anything else the falling one. Zero would
    /// map to falling, but callers never pass zero.
    /// </summary>
    private string SprChange(int value)
    {
        if (value > 0)
            return "箭头上升";
        else
            return "箭头下降";
    }

    /// <summary>
    /// Builds an NGUI colour-tagged signed string. For example, 5 gives "[00ff00]+5" in green and
    /// -3 gives "[ff0000]-3" in red, using Abs so the minus sign is not doubled.
    /// </summary>
    private string ValueChange(int i)
    {
        if (i >= 0)
            return "[00ff00]+" + i;
        else
            return "[ff0000]-" + Mathf.Abs(i);
    }
}
