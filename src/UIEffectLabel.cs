using UnityEngine;

/// <summary>
/// A number on the UILabel of its object that rolls from the number shown to each new value.
/// </summary>
public class UIEffectLabel : MonoBehaviour
{
    /// <summary>
    /// Seconds that a roll lasts.
    /// </summary>
    public float duration = 0.5f;

    private UILabel label;
    private int target;
    private float from;
    private float shown;
    private float elapsed;

    public int value
    {
        get { return target; }
        set
        {
            from = shown;
            target = value;
            elapsed = 0;
        }
    }

    void Update()
    {
        if (shown == target)
            return;
        elapsed += Time.deltaTime;
        Show(elapsed >= duration ? target : Mathf.Lerp(from, target, elapsed / duration));
    }

    private void Show(float number)
    {
        shown = number;
        if (label == null)
            label = GetComponent<UILabel>();
        if (label != null)
            label.text = Mathf.RoundToInt(number).ToString();
    }
}
