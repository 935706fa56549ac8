// Stand-in for 2D Toolkit (tk2d): the clipped sprite whose ClipRect the HP bars set, and the camera
// component beside a Camera. Not tk2d: a small working replacement, called members only.
using UnityEngine;

public class tk2dClippedSprite : MonoBehaviour
{
    public Rect ClipRect;
}

public class tk2dCamera : MonoBehaviour { }
