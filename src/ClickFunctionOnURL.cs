using System;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// On a label with a link ([url=...] in its text): a click hands the link to curFun.
/// </summary>
public class ClickFunctionOnURL : MonoBehaviour
{
    public Action<string> curFun;

    void OnClick()
    {
        UILabel label = GetComponent<UILabel>();
        if (curFun == null || label == null)
        {
            return;
        }
        Match link = Regex.Match(label.text, @"\[url=([^\]]*)\]");
        if (link.Success)
        {
            curFun(link.Groups[1].Value);
        }
    }
}
