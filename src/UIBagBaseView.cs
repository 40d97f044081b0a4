/*
 * Base for bag sub-views that wrap a GameObject: the constructor binds child elements, ShowView
 * and HideView change activity only on a real state change, and each transition to shown calls
 * UpdateView to refresh content.
 */
using UnityEngine;

public abstract class UIBagBaseView: IDispose
{
    protected UIBagPanel parentPanel;
    internal GameObject go;
    public bool isShow;

    protected abstract void OnBindPanelElements();
    public UIBagBaseView(UIBagPanel parent,GameObject go)
    {
        this.parentPanel = parent;
        this.go = go;
        // Runs inside the base constructor, before the derived constructor body, so overrides can
        // rely on derived field initializers but not on anything the derived constructor assigns.
        OnBindPanelElements();
    }
    public void ShowView(bool isShow)
    {
        if (isShow)
        {
            ShowView();
        }
        else
        {
            HideView();
        }
    }
    public virtual UIBagBaseView ShowView()
    {
        if(isShow)return this;
        isShow = true;
        GameObjectUtil.SetActive(go, true);
        UpdateView();
        return this;
    }

    public virtual void UpdateView()
    { 
    
    }
    public virtual void HideView()
    {
        // Hiding an already hidden view does nothing, so Dispose is harmless on a hidden view.
        if (!isShow) return;
        isShow = false;
        GameObjectUtil.SetActive(go, false);
    }
    public virtual void Dispose()
    {
        HideView();
    }
}
