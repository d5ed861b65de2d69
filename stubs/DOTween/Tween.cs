// Stand-in for DOTween's DG.Tweening (on no registry): a move of a transform over time on the
// frame loop, with its ease and a callback at its end.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        Linear,
        OutQuad
    }

    public class Tween
    {
        static readonly List<Tween> _active = new List<Tween>();
        internal Transform target;
        internal Vector3 from, to;
        internal float duration, elapsed;
        internal Ease ease = Ease.OutQuad;
        internal TweenCallback onComplete;

        internal Tween(Transform target, Vector3 to, float duration)
        {
            this.target = target;
            from = target.position;
            this.to = to;
            this.duration = duration;
            _active.Add(this);
        }

        /// <summary>
        /// Steps every tween by a frame; a tween whose target is destroyed stops, and one that
        /// ends calls its OnComplete once.
        /// </summary>
        internal static void UpdateAll()
        {
            foreach (Tween tween in _active.ToArray())
            {
                if (!tween.target)
                {
                    _active.Remove(tween);
                    continue;
                }
                tween.elapsed += Time.deltaTime;
                float t = tween.duration <= 0 ? 1 : Mathf.Clamp(tween.elapsed / tween.duration, 0, 1);
                float eased = tween.ease == Ease.Linear ? t : 1 - (1 - t) * (1 - t);
                tween.target.position = Vector3.Lerp(tween.from, tween.to, eased);
                if (t >= 1)
                {
                    _active.Remove(tween);
                    if (tween.onComplete != null)
                    {
                        tween.onComplete();
                    }
                }
            }
        }
    }

    public class Tweener : Tween
    {
        internal Tweener(Transform target, Vector3 to, float duration) : base(target, to, duration)
        {
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target, endValue, duration);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }
}
