// Stand-in for NGUI (Tasharen's UI kit): the widgets, the scale tween and NGUITools.AddChild that the
// game's scripts call. Not NGUI: a small working replacement, called members only.
using System.Collections.Generic;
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

public class EventDelegate
{
    public delegate void Callback();
    readonly Callback callback;
    public EventDelegate(Callback call) { callback = call; }
    public void Execute() { callback(); }
}

// While enabled, scales its object from `from` to `to` over `duration`, then disables itself and runs onFinished.
public class TweenScale : MonoBehaviour
{
    public Vector3 from = Vector3.zero, to = Vector3.one;
    public float duration = 0.3f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    float factor;

    void Update()
    {
        factor = System.Math.Min(1f, factor + Time.deltaTime / duration);
        transform.localScale = from + (to - from) * factor;
        if (factor < 1f) return;
        enabled = false;
        foreach (EventDelegate d in onFinished) d.Execute();
    }
}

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
