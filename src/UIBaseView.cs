/*
 * Wraps a GameObject as a sub-view. ShowView activates it and then calls the overridable
 * UpdateView, and HideView deactivates it.
 */
using UnityEngine;

public class UIBaseView
{
    protected GameObject go;

    public UIBaseView(GameObject go)
    {
        this.go = go;
    }

    public void ShowView()
    {
        go.SetActive(true);
        UpdateView();
    }

    public virtual void UpdateView()
    {
        
    }

    public void HideView()
    {
        go.SetActive(false);
    }
}
