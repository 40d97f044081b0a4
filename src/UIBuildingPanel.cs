using UIFramework;

public class UIBuildingPanel : UIBasePanel
{
    public UIEventListener.VoidDelegate UpGrade;
    public BuildingType type;
    public long times;
    public void RefreshPanel() { }
    public void OnTimeChange() { }
    public void ChangeNum() { }
    public void UpdataRole() { }
    public void UpdataRole(int i) { }
}
