// Stand-in for DOTween (DG.Tweening): a small working tween engine updated by a hidden MonoBehaviour.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public class Tweener
    {
        internal object target;
        internal float duration;
        internal float elapsed;
        internal bool started;
        internal bool killed;
        internal Action start;
        internal Action<float> apply;
    }

    public static class DOTween
    {
        static List<Tweener> tweens = new List<Tweener>();
        static TweenUpdater updater;

        static DOTween()
        {
            Engine.Resetting += () =>
            {
                tweens = new List<Tweener>();
                updater = null;
            };
        }

        public static Tweener To(Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            // The tween's target is the getter delegate's Target, so Kill and IsTweening called on
            // that object reach this tween. In DOTween, a To tween has no target until SetTarget
            // gives it one.
            return Add(getter.Target, duration, getter, setter, endValue, Mathf.Lerp);
        }

        public static int Kill(object target)
        {
            int count = 0;
            foreach (Tweener tween in tweens)
            {
                if (!tween.killed && Equals(tween.target, target))
                {
                    tween.killed = true;
                    count++;
                }
            }
            return count;
        }

        public static bool IsTweening(object target)
        {
            return tweens.Exists(t => !t.killed && Equals(t.target, target));
        }

        // A tween from the value the getter gives when it starts to endValue, eased OutQuad.
        internal static Tweener Add<T>(object target, float duration, Func<T> getter, Action<T> setter, T endValue, Func<T, T, float, T> lerp)
        {
            if (updater == null)
            {
                GameObject go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                updater = go.AddComponent<TweenUpdater>();
            }
            T from = default;
            Tweener tween = new Tweener { target = target, duration = duration };
            tween.start = () => from = getter();
            tween.apply = t => setter(lerp(from, endValue, t));
            tweens.Add(tween);
            return tween;
        }

        // Tweens made meanwhile start next frame; killed ones are dropped at the end.
        internal static void Update(float deltaTime)
        {
            int count = tweens.Count;
            for (int i = 0; i < count; i++)
            {
                Tweener tween = tweens[i];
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
                // The ease is fixed at OutQuad, t*(2-t), so halfway through the duration (t = 0.5)
                // the value is three quarters of the way to the end. DOTween also defaults to
                // OutQuad but lets SetEase choose another ease, which this stub lacks.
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
            return DOTween.Add(target, duration, () => target.localScale, v => target.localScale = v, endValue, Vector3.Lerp);
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Add(target, duration, () => target.position, v => target.position = v, endValue, Vector3.Lerp);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Add(target, duration, () => target.localPosition, v => target.localPosition = v, endValue, Vector3.Lerp);
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Add(target, duration, () => target.localRotation, v => target.localRotation = v, Quaternion.Euler(endValue), Quaternion.Slerp);
        }

        public static Tweener DOFade(this Image target, float endValue, float duration)
        {
            return DOTween.Add(target, duration, () => target.color.a, a =>
            {
                Color c = target.color;
                c.a = a;
                target.color = c;
            }, endValue, Mathf.Lerp);
        }

        public static bool IsTweening(this Component target)
        {
            return DOTween.IsTweening(target);
        }
    }
}
