using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 置灰与颜色
/// </summary>
public static class ColorUtil
{
    /// <summary>
    /// Each greyed widget's own colour, given back by Colour.
    /// </summary>
    private static Dictionary<UIWidget, Color> colours = new Dictionary<UIWidget, Color>();

    /// <summary>
    /// Greys go and the widgets under it and turns their buttons off (UIButton.enabled is false);
    /// with stopClick their colliders too, so it takes no clicks.
    /// </summary>
    public static void Gray(GameObject go, bool stopClick = false)
    {
        foreach (UIWidget widget in go.GetComponentsInChildren<UIWidget>(true))
        {
            Color c = widget.color;
            if (!colours.ContainsKey(widget))
            {
                colours.Add(widget, c);
            }
            float gray = c.r * 0.299f + c.g * 0.587f + c.b * 0.114f;
            widget.color = new Color(gray, gray, gray, c.a);
        }
        SetClick(go, false, stopClick);
    }

    /// <summary>
    /// Undoes Gray: the widgets get their colours back, buttons and colliders are on.
    /// </summary>
    public static void Colour(GameObject go)
    {
        foreach (UIWidget widget in go.GetComponentsInChildren<UIWidget>(true))
        {
            Color c;
            if (colours.TryGetValue(widget, out c))
            {
                widget.color = c;
                colours.Remove(widget);
            }
        }
        SetClick(go, true, true);
    }

    private static void SetClick(GameObject go, bool on, bool colliders)
    {
        foreach (UIButton button in go.GetComponentsInChildren<UIButton>(true))
        {
            button.enabled = on;
        }
        if (colliders)
        {
            foreach (Collider collider in go.GetComponentsInChildren<Collider>(true))
            {
                collider.enabled = on;
            }
        }
    }

    /// <summary>
    /// Channels from 0 to 255.
    /// </summary>
    public static Color GetColor(int r, int g, int b, int a = 255)
    {
        return new Color(r / 255f, g / 255f, b / 255f, a / 255f);
    }

    /// <summary>
    /// Two hex digits: 255 gives "FF".
    /// </summary>
    public static string intToX(int d)
    {
        return string.Format("{0:X2}", (byte)d);
    }
}
