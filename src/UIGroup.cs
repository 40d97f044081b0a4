using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A row of tabs of which one is chosen. A click on a tab asks onClick first (false keeps the
/// current tab), then changes to it; Change shows the chosen tab's "Selected" node, hides the
/// others' and hands the index to onChange.
/// </summary>
public class UIGroup
{
    private List<GameObject> units;
    private Action<int> onChange;
    private Func<int, bool> onClick;

    /// <summary>
    /// The index of the chosen tab.
    /// </summary>
    public int value { get; private set; }

    public UIGroup(List<GameObject> units, Action<int> onChange, Func<int, bool> onClick = null)
    {
        this.units = units;
        this.onChange = onChange;
        this.onClick = onClick;
        for (int i = 0; i < units.Count; i++)
        {
            int index = i;
            MyEventListener.Get(units[i]).onClick = go =>
            {
                if (onClick == null || onClick(index))
                    Change(index);
            };
        }
    }

    public void Change(int index)
    {
        value = index;
        for (int i = 0; i < units.Count; i++)
            GameObjectUtil.SetActive(GameObjectUtil.FindChild(units[i], "Selected"), i == index);
        if (onChange != null)
            onChange(index);
    }
}
