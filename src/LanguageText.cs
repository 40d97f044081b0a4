using UnityEngine;

/// <summary>
/// On a label whose text is a language id: shows that id's text in the current language, and
/// again when RefreshLabelText is called after the language changes.
/// </summary>
public class LanguageText : MonoBehaviour
{
    /// <summary>
    /// 文字ID; left empty, the label's own text at start is taken as the id.
    /// </summary>
    public string key;

    void Start()
    {
        RefreshLabelText();
    }

    public void RefreshLabelText()
    {
        UILabel label = GetComponent<UILabel>();
        if (label == null)
        {
            return;
        }
        if (string.IsNullOrEmpty(key))
        {
            key = label.text;
        }
        if (!string.IsNullOrEmpty(key))
        {
            label.text = Language.text(key);
        }
    }
}
