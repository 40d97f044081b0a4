/*
 * Scene-loading variant of the loading panel. It reuses the base binding, then looks up the tip
 * label again and repeats the config-based tip choice.
 */
using UIFramework;

public class UiLoadingScenePanel : UiLoadingPanel
{
    public UiLoadingScenePanel()
            : base()
    {
    }
    protected override void OnBindPanelElements()
    {
        base.OnBindPanelElements();
        // When config is read, a second random tip replaces the one the base binding picked.
        labelTip = transform.Find("Anchor/LabelTips").GetComponent<UILabel>();
        if (ConfigMgr.instance.isRead)
        {
            Achor.SetActive(true);
            labelTip.text = BaseCfgHelper<TipsCfgHelper, TipsCfg>.instance.GetRandom();
        }
        else
        {
            Achor.SetActive(false);
        }
    }

}
