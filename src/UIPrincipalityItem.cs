/*
 * One selectable principality slot. UpdateItem binds a country config and shows its icon normally
 * when the country is open, or black when it is closed. Clicking an open slot opens the info panel
 * with that config and requests the country's details.
 */
using UnityEngine;
using UIFramework;

public class UIPrincipalityItem
{
    CountryCfg cfg;
    internal GameObject go;
    UILabel PrincipalityName;
    UITexture PrincipalityIcon;

    public UIPrincipalityItem(GameObject go)
    {
        this.go = go;
        PrincipalityName = GameObjectUtil.FindChildComponent<UILabel>(go, "Pai/Label");
        PrincipalityIcon = GameObjectUtil.FindChildComponent<UITexture>(go, "Texture");
        MyEventListener.Get(go).onClick = 
            (GameObject g) =>
            {
                // Clicks on closed countries do nothing.
                if (cfg.IsOpen)
                {
                    PureSingleton<OpenViewMgr>.instance.AddView(EPanelID.PrincipalityInfo, cfg);
                    UIPrincipalityRequest.GetCountryInfo(cfg.id);
                }
            };
    }

    public void UpdateItem(CountryCfg cfg)
    {
        this.cfg = cfg;
        PrincipalityName.text = cfg.Name;
        PrincipalityIcon.mainTexture = AssetMgr.LoadIcon(cfg.icon);
        // Closed countries get the tint RGB 0, which renders the icon black.
        if (cfg.IsOpen)
        {
            PrincipalityIcon.color = ColorUtil.GetColor(255, 255, 255, 255);
        }
        else
        {
            PrincipalityIcon.color = ColorUtil.GetColor(0, 0, 0, 255);
        }
    }

    public void Dispose()
    {
    }
}
