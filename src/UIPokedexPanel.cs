//----------
//图鉴信息
//----------

using UnityEngine;
using UIFramework;


/// <summary>
/// Shows a career config's name, level range, growth, the six base attributes, its description and
/// a rendered model.
/// </summary>
public class UIPokedexPanel : UIBasePanel
{
    //种族数据
    private CareerCfg data;
    //职业标签
    private UILabel Job;
    //等级
    private UILabel Level;
    //模型
    private UIModel CardModel;
    //显示模型
    private UITexture model;
    //成长
    private UILabel GrowUp;
    /// <summary>
    /// 体质
    /// </summary>
    private UILabel TZ;
    /// <summary>
    /// 力量
    /// </summary>
    private UILabel LL;
    /// <summary>
    /// 灵巧
    /// </summary>
    private UILabel LQ;
    /// <summary>
    /// 坚实
    /// </summary>
    private UILabel JS;
    /// <summary>
    /// 魔力
    /// </summary>
    private UILabel ML;
    /// <summary>
    /// 幸运
    /// </summary>
    private UILabel XY;

    private UILabel jobTips;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        Job = GameObjectUtil.FindChildComponent<UILabel>(transform, "CenterPart/StarsAndName/Job");
        Level = GameObjectUtil.FindChildComponent<UILabel>(transform, "CenterPart/StarsAndName/Level/Label");
        model = GameObjectUtil.FindChildComponent<UITexture>(transform, "CenterPart/model");
        GrowUp = GameObjectUtil.FindChildComponent<UILabel>(transform, "CenterPart/Image/Label");
        TZ = GameObjectUtil.FindChildComponent<UILabel>(transform, "CenterPart/Datas/TZ/Value");
        LL = GameObjectUtil.FindChildComponent<UILabel>(transform, "CenterPart/Datas/LL/Value");
        LQ = GameObjectUtil.FindChildComponent<UILabel>(transform, "CenterPart/Datas/LQ/Value");
        JS = GameObjectUtil.FindChildComponent<UILabel>(transform, "CenterPart/Datas/JS/Value");
        ML = GameObjectUtil.FindChildComponent<UILabel>(transform, "CenterPart/Datas/ML/Value");
        XY = GameObjectUtil.FindChildComponent<UILabel>(transform, "CenterPart/Datas/XY/Value");
        jobTips = GameObjectUtil.FindChildComponent<UILabel>(transform, "Ifmowu");
    }

    /// <summary>
    /// OnShowPanel reads data without a null check, so InitData must receive a CareerCfg before the
    /// panel shows.
    /// </summary>
    public override void InitData(object par)
    {
        data = par as CareerCfg;
    }

    protected override void OnShowPanel()
    {
        Job.text = data.CareerName;
        // The level text is filled with 1 and the config's maxLevel.
        Level.text = Language.text("ui_caed_lelve", 1, data.maxLevel);
        // Appending "" turns each number into its text.
        GrowUp.text = data.growth + "";
        TZ.text = data.physique + "";
        LL.text = data.power + "";
        JS.text = data.solid + "";
        ML.text = data.magic + "";
        XY.text = data.lucky + "";
        LQ.text = data.deft + "";
        jobTips.text = data._CareerIllustration;
        // SetModel must run before the texture is assigned because CardModel is created lazily on
        // the first show.
        SetModel();
        model.mainTexture = CardModel.modelTexture;
    }

    /// <summary>
    /// The first call builds the model from the config. Later shows reuse the same UIModel and only
    /// update it, so the texture object is kept across shows.
    /// </summary>
    private void SetModel()
    {
        if (CardModel == null)
        {
            CardModel = new UIModel(data, false);
        }
        else
        {
            CardModel.UpdateModel(data);
        }
    }
}
