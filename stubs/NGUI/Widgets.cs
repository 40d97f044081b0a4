// Stand-in for NGUI: widgets (UIWidget, UILabel, UISprite, UITexture), UIPanel, UIRoot and the plain holders.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    public abstract float alpha { get; set; }
}

public class UIWidget : UIRect
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    public Color color = Color.white;
    public Pivot pivot = Pivot.Center;
    public int depth;
    public int width = 100;
    public int height = 100;

    public override float alpha { get { return color.a; } set { Color c = color; c.a = value; color = c; } }

    // Nothing is drawn here, so a widget never belongs to a draw call.
    public UIDrawCall drawCall { get { return null; } }

    // Fits the box collider on this object, if any, to the widget's rectangle.
    public void ResizeCollider()
    {
        BoxCollider box = GetComponent<BoxCollider>();
        if (box == null) return;
        Vector2 po = pivotOffset;
        box.center = new Vector3((0.5f - po.x) * width, (0.5f - po.y) * height, 0f);
        box.size = new Vector3(width, height, 0f);
    }

    // Where the pivot sits in the widget's rectangle: (0,0) bottom left, (1,1) top right.
    public Vector2 pivotOffset
    {
        get
        {
            int i = (int)pivot;
            return new Vector2((i % 3) * 0.5f, 1f - (i / 3) * 0.5f);
        }
    }
}

public class UILabel : UIWidget
{
    string mText = "";
    public string text { get { return mText; } set { mText = value ?? ""; } }
}

public class UISprite : UIWidget
{
    public UIAtlas atlas;
    public string spriteName;
    float mFill = 1f;
    public float fillAmount { get { return mFill; } set { mFill = Mathf.Clamp01(value); } }
}

public class UITexture : UIWidget
{
    public Texture mainTexture;
}

public class UIPanel : UIRect
{
    public int depth;
    public UIDrawCall.Clipping clipping = UIDrawCall.Clipping.None;
    public Vector2 clipSoftness = new Vector2(4f, 4f);
    public Vector4 baseClipRegion;
    public Vector2 clipOffset;
    float mAlpha = 1f;

    public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }

    // Centre and size of the visible area in the panel's space; an unclipped panel sees the screen.
    public Vector4 finalClipRegion
    {
        get
        {
            bool clipped = clipping != UIDrawCall.Clipping.None && baseClipRegion.z > 0f && baseClipRegion.w > 0f;
            return new Vector4(baseClipRegion.x + clipOffset.x, baseClipRegion.y + clipOffset.y,
                clipped ? baseClipRegion.z : Screen.width, clipped ? baseClipRegion.w : Screen.height);
        }
    }
}

public class UIDrawCall : MonoBehaviour
{
    public enum Clipping { None = 0, TextureMask = 1, SoftClip = 3, ConstrainButDontClip = 4 }

    public int finalRenderQueue = 3000;
}

public class UIRoot : MonoBehaviour { }

public class UIAtlas : MonoBehaviour { }

// A label drawn with a bitmap font: it holds its text.
public class BitmapFont : MonoBehaviour
{
    public string text = "";
}

// Keeps the widget on this object sized to the screen times relativeSize.
public class UIStretch : MonoBehaviour
{
    public enum Style { None, Horizontal, Vertical, Both }

    public Style style = Style.None;
    public Vector2 relativeSize = Vector2.one;

    void Update()
    {
        UIWidget w = GetComponent<UIWidget>();
        if (w == null) return;
        if (style == Style.Horizontal || style == Style.Both) w.width = Mathf.RoundToInt(Screen.width * relativeSize.x);
        if (style == Style.Vertical || style == Style.Both) w.height = Mathf.RoundToInt(Screen.height * relativeSize.y);
    }
}
