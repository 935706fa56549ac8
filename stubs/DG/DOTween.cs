// Stand-in for DOTween (DG.Tweening): Transform.DOPath along a Catmull-Rom curve, on the frame loop.
// Not DOTween: a small working replacement, called members only.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public enum PathType { Linear, CatmullRom }
    public enum PathMode { Ignore, Full3D }
    public enum Ease { Linear }
    public delegate void TweenCallback();

    // Moves its transform from where it stands through the points, at an even speed, over the duration.
    public class Tweener
    {
        static readonly List<Tweener> running = new List<Tweener>();
        static Tweener() { World.onFrame += UpdateAll; }

        readonly Transform target;
        readonly Vector3[] points;
        readonly float[] lengths;
        readonly float duration;
        readonly bool curve;
        float elapsed;
        TweenCallback onComplete;

        internal Tweener(Transform target, Vector3[] path, float duration, PathType type)
        {
            this.target = target;
            this.duration = duration;
            curve = type == PathType.CatmullRom;
            points = new[] { target.position }.Concat(path).ToArray();
            lengths = new float[points.Length];
            for (int i = 1; i < points.Length; i++) lengths[i] = lengths[i - 1] + (points[i] - points[i - 1]).magnitude;
            running.Add(this);
        }

        /// <summary>
        /// The ease is ignored and progress is simply elapsed time over duration, while DOTween
        /// applies the given ease. For Ease.Linear, the only one here, both match.
        /// </summary>
        public Tweener SetEase(Ease ease) { return this; }
        public Tweener OnComplete(TweenCallback action) { onComplete = action; return this; }

        static void UpdateAll()
        {
            foreach (Tweener t in running.ToList())
            {
                if (!t.target) { running.Remove(t); continue; }
                t.elapsed += Time.deltaTime;
                float s = System.Math.Min(1f, t.elapsed / t.duration);
                t.target.position = t.At(s * t.lengths[t.lengths.Length - 1]);
                if (s < 1f) continue;
                running.Remove(t);
                if (t.onComplete != null) t.onComplete();
            }
        }

        Vector3 At(float distance)
        {
            int i = 1;
            while (i < points.Length - 1 && lengths[i] < distance) i++;
            float seg = lengths[i] - lengths[i - 1];
            float u = seg > 0 ? (distance - lengths[i - 1]) / seg : 1f;
            Vector3 p0 = points[System.Math.Max(i - 2, 0)], p1 = points[i - 1], p2 = points[i], p3 = points[System.Math.Min(i + 1, points.Length - 1)];
            if (!curve) return p1 + (p2 - p1) * u;
            return 0.5f * (2f * p1 + (p2 - p0) * u + (2f * p0 - 5f * p1 + 4f * p2 - p3) * (u * u) + (3f * p1 - p0 - 3f * p2 + p3) * (u * u * u));
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D)
        {
            return new Tweener(target, path, duration, pathType);
        }
    }
}
