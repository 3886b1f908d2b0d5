// Stand-in for NGUI: the widgets (UIRect, UIWidget, UISprite, UITexture, UILabel, UIPanel, UIRoot, UIAtlas); they keep the state code sets, nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    public abstract float alpha { get; set; }
}

public class UIWidget : UIRect
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    public Color color = Color.white;
    public int width = 100;
    public int height = 100;
    public int depth;
    public Pivot pivot = Pivot.Center;
    public virtual Texture mainTexture { get; set; }
    public virtual Material material { get; set; }

    public override float alpha { get { return color.a; } set { color.a = value; } }

    /// <summary>Where the pivot sits inside the rectangle, (0,0) bottom-left to (1,1) top-right.</summary>
    public Vector2 pivotOffset
    {
        get
        {
            int p = (int)pivot;
            return new Vector2((p % 3) * 0.5f, 1f - (p / 3) * 0.5f);
        }
    }

    /// <summary>Takes the size of the art; a sprite whose atlas knows it takes its size.</summary>
    public virtual void MakePixelPerfect()
    {
        Vector3 p = transform.localPosition;
        transform.localPosition = new Vector3(Mathf.Round(p.x), Mathf.Round(p.y), p.z);
    }

    /// <summary>Nothing to rebuild headless: the state is already what the code set.</summary>
    public void Update() { }
}

public class UIBasicSprite : UIWidget
{
    float mFill = 1f;
    public float fillAmount { get { return mFill; } set { mFill = Mathf.Clamp01(value); } }
}

public class UISprite : UIBasicSprite
{
    UIAtlas mAtlas;
    /// <summary>A placeholder's sprite stands for prefab art that is missing: it answers a blank atlas.</summary>
    public UIAtlas atlas
    {
        get { if (mAtlas == null && UnityEngine.Placeholders.IsPlaceholder(gameObject)) mAtlas = gameObject.AddComponent<UIAtlas>(); return mAtlas; }
        set { mAtlas = value; }
    }
    public string spriteName;

    public override void MakePixelPerfect()
    {
        base.MakePixelPerfect();
        UISpriteData sd = atlas != null ? atlas.GetSprite(spriteName) : null;
        if (sd != null) { width = sd.width; height = sd.height; }
    }
}

public class UITexture : UIBasicSprite { }

public class UILabel : UIWidget
{
    public string text = "";
    public Color effectColor = Color.black;
    public int fontSize = 20;
    public int maxLineCount;
    public bool multiLine = true;

    /// <summary>The size of the printed text: half the font size a character, one font size a line.</summary>
    public Vector2 printedSize
    {
        get
        {
            if (string.IsNullOrEmpty(text)) return Vector2.zero;
            string[] lines = multiLine ? text.Split('\n') : new[] { text.Replace("\n", " ") };
            int longest = 0;
            foreach (string l in lines) longest = Mathf.Max(longest, l.Length);
            return new Vector2(longest * fontSize * 0.5f, lines.Length * fontSize);
        }
    }
}

public class UIPanel : UIRect
{
    float mAlpha = 1f;
    public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
    /// <summary>Centre (x, y) and size (z, w) of the clipped area.</summary>
    public Vector4 clipRange = new Vector4(0f, 0f, 300f, 200f);
}

public class UIRoot : MonoBehaviour
{
    /// <summary>Pixel-perfect scaling: the screen height, kept between 320 and 1536.</summary>
    public int activeHeight { get { return Mathf.Clamp(Screen.height, 320, 1536); } }
}

public class UISpriteData
{
    public string name;
    public int width, height;
}

public class UIAtlas : MonoBehaviour
{
    public List<UISpriteData> spriteList = new List<UISpriteData>();

    public UISpriteData GetSprite(string name)
    {
        if (string.IsNullOrEmpty(name)) return null;
        foreach (UISpriteData sd in spriteList) if (sd.name == name) return sd;
        return null;
    }
}
