// Stand-in for DOTween (DG.Tweening): tweens that move their value frame by frame along their easing, stepped by
// the player loop, and call OnComplete at the end.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Only three of DOTween's eases exist here.
    /// </summary>
    public enum Ease { Linear, OutBack, InBack }

    public class Tween
    {
        static readonly List<Tween> running = new List<Tween>();
        readonly object target;
        readonly float duration;
        readonly Action<float> apply;
        float elapsed;
        /// <summary>
        /// An unset ease is Linear here, the first enum value, whereas DOTween's default ease is
        /// OutQuad.
        /// </summary>
        Ease ease;
        Action onComplete;

        internal Tween(object target, float duration, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.apply = apply;
            running.Add(this);
        }

        // Time.timeScale is not kept, so every tween already runs on unscaled time.
        public Tween SetUpdate(bool isIndependentUpdate) { return this; }

        public Tween SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        public Tween OnComplete(Action action)
        {
            onComplete = action;
            return this;
        }

        static float Evaluate(Ease ease, float t)
        {
            const float overshoot = 1.70158f;
            switch (ease)
            {
                case Ease.OutBack: t -= 1; return 1 + t * t * ((overshoot + 1) * t + overshoot);
                case Ease.InBack: return t * t * ((overshoot + 1) * t - overshoot);
                default: return t;
            }
        }

        internal static void StepAll(float deltaTime)
        {
            foreach (var tween in running.ToArray())
            {
                if (!running.Contains(tween)) continue;
                tween.elapsed = Math.Min(tween.elapsed + deltaTime, tween.duration);
                tween.apply(Evaluate(tween.ease, tween.elapsed / tween.duration));
                if (tween.elapsed < tween.duration) continue;
                running.Remove(tween);
                if (tween.onComplete != null) tween.onComplete();
            }
        }

        internal static int Kill(object target) { return running.RemoveAll(tween => tween.target == target); }

        internal static void KillAll() { running.Clear(); }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOFade(this CanvasGroup target, float endValue, float duration)
        {
            float start = target.alpha;
            return new Tween(target, duration, e => target.alpha = start + (endValue - start) * e);
        }

        public static Tween DOScale(this Transform target, Vector3 endValue, float duration)
        {
            var start = target.localScale;
            return new Tween(target, duration, e => target.localScale = start + (endValue - start) * e);
        }

        // Stops the target's tweens without their OnComplete.
        public static int DOKill(this Component target, bool complete = false) { return Tween.Kill(target); }
    }
}
