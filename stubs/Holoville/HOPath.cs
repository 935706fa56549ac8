// Stand-in for HOTween's path component (Holoville.HOTween.Path): it holds its path's points.
// Not HOTween: a small working replacement, called members only.
using UnityEngine;

namespace Holoville.HOTween.Path
{
    public class HOPath : MonoBehaviour
    {
        public Vector3[] Points;
    }
}
