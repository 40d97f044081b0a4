using UnityEngine;

public class UIMapMenuView
{
    public UIMapMenuView(GameObject go) { }
    public void HideView() { }
    public void UpdateView(UIPrincipalityNetVo.CityVo city) { }
}
