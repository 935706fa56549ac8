// Stand-in for NGUI (Tasharen's UI kit): the widgets, the scale tween and NGUITools.AddChild that the
// game's scripts call. Not NGUI: a small working replacement, called members only.
using UnityEngine;

public class UISprite : MonoBehaviour
{
    public string spriteName;
}

public class UILabel : MonoBehaviour
{
    public string text;
}

public class UIPanel : MonoBehaviour { }

public class UI2DSprite : MonoBehaviour { }

public class UIScrollBar : MonoBehaviour
{
    public float value;
}

public class TweenScale : MonoBehaviour { }

public static class NGUITools
{
    // A copy of the prefab placed under the parent.
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        var go = (GameObject)Object.Instantiate(prefab, Vector3.zero, Quaternion.identity);
        go.transform.parent = parent.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        return go;
    }
}
