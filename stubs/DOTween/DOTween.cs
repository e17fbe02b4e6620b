// Stand-in for DOTween (DG.Tweening): a small working tween engine updated by a hidden MonoBehaviour.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public class Tween
    {
        internal object target;
        internal float duration;
        internal float elapsed;
        internal bool started;
        internal bool killed;
        internal Action start;
        internal Action<float> apply;
    }

    public class Tweener : Tween
    {
    }

    public static class DOTween
    {
        static List<Tween> tweens = new List<Tween>();
        static TweenUpdater updater;

        static DOTween()
        {
            Engine.Resetting += () =>
            {
                tweens = new List<Tween>();
                updater = null;
            };
        }

        public static Tweener To(Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            float from = 0;
            return Add(getter.Target, duration, () => from = getter(), t => setter(Mathf.Lerp(from, endValue, t)));
        }

        public static int Kill(object target)
        {
            int count = 0;
            foreach (Tween tween in tweens)
            {
                if (!tween.killed && Equals(tween.target, target))
                {
                    tween.killed = true;
                    count++;
                }
            }
            tweens.RemoveAll(t => t.killed);
            return count;
        }

        public static bool IsTweening(object target)
        {
            return tweens.Exists(t => !t.killed && Equals(t.target, target));
        }

        internal static Tweener Add(object target, float duration, Action start, Action<float> apply)
        {
            if (updater == null)
            {
                GameObject go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                updater = go.AddComponent<TweenUpdater>();
            }
            Tweener tween = new Tweener { target = target, duration = duration, start = start, apply = apply };
            tweens.Add(tween);
            return tween;
        }

        internal static void Update(float deltaTime)
        {
            foreach (Tween tween in tweens.ToArray())
            {
                if (tween.killed)
                {
                    continue;
                }
                if (tween.target is UnityEngine.Object obj && obj == null)
                {
                    tween.killed = true;
                    continue;
                }
                if (!tween.started)
                {
                    tween.started = true;
                    tween.start();
                }
                tween.elapsed += deltaTime;
                float t = tween.duration > 0 ? Mathf.Clamp01(tween.elapsed / tween.duration) : 1;
                tween.apply(t * (2 - t));
                if (t >= 1)
                {
                    tween.killed = true;
                }
            }
            tweens.RemoveAll(t => t.killed);
        }
    }

    internal class TweenUpdater : MonoBehaviour
    {
        private void Update()
        {
            DOTween.Update(Time.deltaTime);
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = Vector3.zero;
            return DOTween.Add(target, duration, () => from = target.localScale, t => target.localScale = Vector3.Lerp(from, endValue, t));
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = Vector3.zero;
            return DOTween.Add(target, duration, () => from = target.position, t => target.position = Vector3.Lerp(from, endValue, t));
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = Vector3.zero;
            return DOTween.Add(target, duration, () => from = target.localPosition, t => target.localPosition = Vector3.Lerp(from, endValue, t));
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration)
        {
            Quaternion from = Quaternion.identity;
            Quaternion to = Quaternion.Euler(endValue);
            return DOTween.Add(target, duration, () => from = target.localRotation, t => target.localRotation = Quaternion.Slerp(from, to, t));
        }

        public static Tweener DOFade(this Image target, float endValue, float duration)
        {
            float from = 0;
            return DOTween.Add(target, duration, () => from = target.color.a, t =>
            {
                Color c = target.color;
                c.a = Mathf.Lerp(from, endValue, t);
                target.color = c;
            });
        }

        public static bool IsTweening(this Component target)
        {
            return DOTween.IsTweening(target);
        }
    }
}
