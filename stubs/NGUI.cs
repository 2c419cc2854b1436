// Stand-in for the NGUI user-interface package (UIWidget, UILabel, UISprite, UIProgressBar,
// UISlider, UIButton, UIImageButton, UIButtonMessage, UIAnchor, UIGrid, UIRoot). The widgets hold
// the values the scripts set and read; nothing is drawn. UI positions are in screen pixels from
// the screen's centre.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public int height = 40;
}

public class UILabel : UIWidget
{
    public string text = "";
}

public class UISprite : UIWidget { }

public class UIProgressBar : MonoBehaviour
{
    public float value;
}

public class UISlider : UIProgressBar { }

/// <summary>A disabled button takes no clicks.</summary>
public class UIButton : MonoBehaviour
{
    public bool isEnabled = true;
}

public class UIImageButton : MonoBehaviour
{
    public bool isEnabled = true;
}

/// <summary>A button wired in the editor: a click sends functionName to target.</summary>
public class UIButtonMessage : MonoBehaviour
{
    public GameObject target;
    public string functionName;

    void OnClick()
    {
        target.SendMessage(functionName);
    }
}

/// <summary>Each frame places its object at relativeOffset (a fraction of the screen) from its
/// container, or from the screen's centre.</summary>
public class UIAnchor : MonoBehaviour
{
    public GameObject container;
    public Vector2 relativeOffset;

    void Update()
    {
        Vector3 origin = container != null ? container.transform.position : Vector3.zero;
        transform.position = origin + new Vector3(relativeOffset.x * Engine.ScreenWidth, relativeOffset.y * Engine.ScreenHeight, 0f);
    }
}

/// <summary>Lays the active children out in rows of maxPerLine cells (0: one row).</summary>
public class UIGrid : MonoBehaviour
{
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public int maxPerLine;

    public void Reposition()
    {
        int i = 0;
        for (int c = 0; c < transform.childCount; c++)
        {
            Transform child = transform.GetChild(c);
            if (!child.gameObject.activeSelf) continue;
            int x = maxPerLine > 0 ? i % maxPerLine : i, y = maxPerLine > 0 ? i / maxPerLine : 0;
            child.localPosition = new Vector3(x * cellWidth, -y * cellHeight, 0f);
            i++;
        }
    }
}

public class UIRoot : MonoBehaviour { }
