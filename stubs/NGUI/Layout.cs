// Stand-in for NGUI: layout (UIGrid, UITable) and UIScrollView.
using System.Collections.Generic;
using UnityEngine;

// Places the active children in transform order in cells, left to right, maxPerLine to a row
// (0: one row), rows going down.
public class UIGrid : MonoBehaviour
{
    public int maxPerLine;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    bool mReposition;

    public bool repositionNow { set { if (value) { mReposition = true; enabled = true; } } }

    void Start() { Reposition(); }
    void Update() { if (mReposition) Reposition(); }

    public void Reposition()
    {
        mReposition = false;
        int x = 0, y = 0;
        foreach (Transform t in NGUITools.ActiveChildren(transform))
        {
            t.localPosition = new Vector3(cellWidth * x, -cellHeight * y, t.localPosition.z);
            if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
        }
    }
}

// Places the active children in rows of `columns` (0: one row), each column as wide and each row
// as tall as its largest child's widgets, children's top left corners at the cell's top left.
public class UITable : MonoBehaviour
{
    public int columns;
    bool mReposition;

    public bool repositionNow { set { if (value) { mReposition = true; enabled = true; } } }

    void Start() { Reposition(); }
    void Update() { if (mReposition) Reposition(); }

    public void Reposition()
    {
        mReposition = false;
        List<Transform> children = NGUITools.ActiveChildren(transform);
        int cols = columns > 0 ? columns : Mathf.Max(1, children.Count);
        var bounds = new Bounds[children.Count];
        var widths = new float[cols];
        var heights = new float[children.Count / cols + 1];
        for (int i = 0; i < children.Count; i++)
        {
            bounds[i] = NGUITools.CalculateRelativeWidgetBounds(children[i], children[i]);
            widths[i % cols] = Mathf.Max(widths[i % cols], bounds[i].size.x);
            heights[i / cols] = Mathf.Max(heights[i / cols], bounds[i].size.y);
        }
        float y = 0f;
        for (int row = 0, i = 0; i < children.Count; row++)
        {
            float x = 0f;
            for (int col = 0; col < cols && i < children.Count; col++, i++)
            {
                Vector3 p = children[i].localPosition;
                children[i].localPosition = new Vector3(x - bounds[i].min.x, y - bounds[i].max.y, p.z);
                x += widths[col];
            }
            y -= heights[row];
        }
    }
}

// The content (this object's children) is seen through the panel's clip region; dragging moves
// this object and the clip offset the other way, so the region stays put on the screen.
public class UIScrollView : MonoBehaviour
{
    public enum Movement { Horizontal, Vertical, Unrestricted }

    public Movement movement = Movement.Horizontal;

    public UIPanel panel { get { return GetComponent<UIPanel>(); } }
    public bool canMoveHorizontally { get { return movement != Movement.Vertical; } }
    public bool canMoveVertically { get { return movement != Movement.Horizontal; } }
    public Bounds bounds { get { return NGUITools.CalculateRelativeWidgetBounds(transform, transform); } }

    public void ResetPosition()
    {
        SetDragAmount(0f, 0f, false);
        SetDragAmount(0f, 0f, true);
    }

    // x 0 shows the content's left edge, 1 its right; y 0 the top, 1 the bottom. With no
    // scroll bars, updateScrollbars changes nothing.
    public void SetDragAmount(float x, float y, bool updateScrollbars)
    {
        UIPanel p = panel;
        if (p == null) return;
        Bounds b = bounds;
        if (b.min.x == b.max.x || b.min.y == b.max.y) return;
        Vector4 clip = p.finalClipRegion;
        float hw = clip.z * 0.5f, hh = clip.w * 0.5f;
        float left = b.min.x + hw, right = b.max.x - hw, bottom = b.min.y + hh, top = b.max.y - hh;
        if (p.clipping == UIDrawCall.Clipping.SoftClip)
        {
            left -= p.clipSoftness.x;
            right += p.clipSoftness.x;
            bottom -= p.clipSoftness.y;
            top += p.clipSoftness.y;
        }
        Vector3 pos = transform.localPosition;
        Vector2 offset = p.clipOffset;
        if (canMoveHorizontally)
        {
            float d = Mathf.Lerp(left, right, x) - clip.x;
            pos.x -= d;
            offset.x += d;
        }
        if (canMoveVertically)
        {
            float d = Mathf.Lerp(top, bottom, y) - clip.y;
            pos.y -= d;
            offset.y += d;
        }
        transform.localPosition = pos;
        p.clipOffset = offset;
    }
}
