/*
 * Confirmation panel for a career transfer. InitData receives the TransferCfg, and OnShowPanel
 * compares the selected card with the transfer's target career. Each of six attributes shows the
 * card's current value and a change equal to the target career's base minus the current career's
 * base plus the transfer's own bonus. Two UICardTransferItem views show the career before and
 * after, and an AddBtn click runs the OnTransfer delegate.
 */
using UIFramework;

public class UICardTransferPanel : UIBasePanel
{
    /// <summary>
    /// Copied onto AddBtn in AddDelegate, so it must be assigned before that runs.
    /// </summary>
    public UIEventListener.VoidDelegate OnTransfer;

    //Label
    private UILabel TZValue;
    private UILabel TZAddValue;
    private UILabel LLValue;
    private UILabel LLAddValue;
    private UILabel LQValue;
    private UILabel LQAddValue;
    private UILabel JSValue;
    private UILabel JSAddValue;
    private UILabel MLValue;
    private UILabel MLAddValue;
    private UILabel XYValue;
    private UILabel XYAddValue;

    public TransferCfg transfer;

    //Card
    private UICardTransferItem before;
    private UICardTransferItem after;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        TZValue = GameObjectUtil.FindChildComponent<UILabel>(transform, "Datas/TZ/Value");
        TZAddValue = GameObjectUtil.FindChildComponent<UILabel>(transform, "Datas/TZ/AddValue");
        LLValue = GameObjectUtil.FindChildComponent<UILabel>(transform, "Datas/LL/Value");
        LLAddValue = GameObjectUtil.FindChildComponent<UILabel>(transform, "Datas/LL/AddValue");
        LQValue = GameObjectUtil.FindChildComponent<UILabel>(transform, "Datas/LQ/Value");
        LQAddValue = GameObjectUtil.FindChildComponent<UILabel>(transform, "Datas/LQ/AddValue");
        JSValue = GameObjectUtil.FindChildComponent<UILabel>(transform, "Datas/JS/Value");
        JSAddValue = GameObjectUtil.FindChildComponent<UILabel>(transform, "Datas/JS/AddValue");
        MLValue = GameObjectUtil.FindChildComponent<UILabel>(transform, "Datas/ML/Value");
        MLAddValue = GameObjectUtil.FindChildComponent<UILabel>(transform, "Datas/ML/AddValue");
        XYValue = GameObjectUtil.FindChildComponent<UILabel>(transform, "Datas/XY/Value");
        XYAddValue = GameObjectUtil.FindChildComponent<UILabel>(transform, "Datas/XY/AddValue");

        before = new UICardTransferItem(GameObjectUtil.FindChildGO(transform, "Before"));
        after = new UICardTransferItem(GameObjectUtil.FindChildGO(transform, "After"));
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "AddBtn")).onClick = OnTransfer;
    }

    /// <summary>
    /// A par that is not a TransferCfg leaves transfer null, and OnShowPanel then fails on
    /// transfer.targetCareer.
    /// </summary>
    public override void InitData(object par)
    {
        transfer = par as TransferCfg;
    }

    protected override void OnShowPanel()
    {
        // The card comes from the selected card id in UICardDataMgr, not from InitData.
        CardVo card = PureSingleton<UICardDataMgr>.instance.GetCardOnly(PureSingleton<UICardDataMgr>.instance.OnSelectCard);
        CareerCfg careerCfg = BaseCfgHelper<CareerCfgHelper, CareerCfg>.instance.GetCfg(transfer.targetCareer);
        TZValue.text = card.physique.ToString();
        // Example: target physique 30, current career physique 20 and transfer.hp 5 give 30 - 20 +
        // 5 = 15 for GetAttributeChange. Physique pairs with transfer.hp and magic with
        // transfer.mp; the other four use the field of the same name.
        TZAddValue.text = UICardUtil.GetAttributeChange((careerCfg.physique - card.CareerCfg.physique + transfer.hp));
        LLValue.text = card.power.ToString();
        LLAddValue.text = UICardUtil.GetAttributeChange((careerCfg.power - card.CareerCfg.power + transfer.power));
        LQValue.text = card.deft.ToString();
        LQAddValue.text = UICardUtil.GetAttributeChange(careerCfg.deft - card.CareerCfg.deft + transfer.deft);
        JSValue.text = card.solid.ToString();
        JSAddValue.text = UICardUtil.GetAttributeChange(careerCfg.solid - card.CareerCfg.solid + transfer.solid);
        MLValue.text = card.magic.ToString();
        MLAddValue.text = UICardUtil.GetAttributeChange(careerCfg.magic - card.CareerCfg.magic + transfer.mp);
        XYValue.text = card.lucky.ToString();
        XYAddValue.text = UICardUtil.GetAttributeChange(careerCfg.lucky - card.CareerCfg.lucky + transfer.lucky);

        before.UpdateItem(card.CareerCfg, card.Transfer);
        // The after view shows the target career with a transfer count one higher than the card's.
        after.UpdateItem(BaseCfgHelper<CareerCfgHelper, CareerCfg>.instance.GetCfg(transfer.targetCareer), card.Transfer + 1);
    }
}
