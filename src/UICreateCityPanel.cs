using UIFramework;

public class UICreateCityPanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnCreate;
    public int NeedDomain;
    public int NeedHonnr;
    public int index;
    public CityType type;
    public void RefreshPanel(int i) { }
}
