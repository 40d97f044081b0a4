/*
 * Full-screen loading panel with a progress label, a slider and an optional tip. The tip anchor is
 * shown only once configuration has been read, and then with a random tip. The panel survives
 * scene loads so it can stay up across a scene change.
 */
using UIFramework;

public class UiLoadingPanel : UIBasePanel
{
    private UILabel LabelProgress;
    private UISlider ProgressBar;
    /// <summary>
    /// Public so the scene variant can look it up again and refill it.
    /// </summary>
    public UILabel labelTip;
    public UnityEngine.GameObject Achor;


    public UiLoadingPanel()
            : base()
    {
    }

    protected override void InitPanelProperty()
    {
        this.m_PanelProperty.panelType = UIPanelType.Waiting;
        this.m_PanelProperty.bgMode = UIPanelBgMode.TransparentBg_NotEvent;
    }

    protected override void OnBindPanelElements()
    {
        // Marking the panel DontDestroyOnLoad keeps it alive while the next scene loads.
        UnityEngine.Object.DontDestroyOnLoad(this.gameObject);
        LabelProgress = transform.Find("LabelProgress").GetComponent<UILabel>();
        ProgressBar = transform.Find("Progress Bar").GetComponent<UISlider>();

        Achor = GameObjectUtil.FindChildGO(transform, "Anchor");
        labelTip = transform.Find("Anchor/LabelTips").GetComponent<UILabel>();

        // Tips come from configuration, so the anchor stays hidden until the config has been read.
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

    public void SetValue(float v, string description)
    {
        // Clamps the value to 0..1, so 1.3 becomes 1 and -0.2 becomes 0 before it reaches the
        // slider.
        v = UnityEngine.Mathf.Max(0f, UnityEngine.Mathf.Min(1f, v));
        // The NGUI colour tag shows the description in yellow.
        LabelProgress.text = "[ffff00]" + description;
        ProgressBar.value = v;
    }
}
