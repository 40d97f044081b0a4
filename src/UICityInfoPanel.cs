using UIFramework;

public class UICityInfoPanel : UIBasePanel
{
    public void BuildRefreshPanel() { }
}
