// Stand-in for DOTween (DG.Tweening) tweens: a tween sets its end value at once and completes on the next frame, running
// its OnComplete then; DOKill drops a target's tweens before they complete.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        Linear,
    }

    public abstract class Tween
    {
        private static List<Tween> running = new List<Tween>();

        internal object target;
        internal TweenCallback onComplete;
        internal bool killed;

        static Tween()
        {
            Frames.Late += delta =>
            {
                var due = running;
                running = new List<Tween>();
                foreach (var tween in due)
                    if (!tween.killed)
                        tween.onComplete?.Invoke();
            };
            Frames.Resetting += () => running.Clear();
        }

        internal Tween(object target)
        {
            this.target = target;
            running.Add(this);
        }

        /// <summary>Kills the running tweens of a target; with complete, their OnComplete runs first. Gives how many.</summary>
        internal static int Kill(object target, bool complete)
        {
            int count = 0;
            foreach (var tween in running.ToArray())
            {
                if (tween.killed || !ReferenceEquals(tween.target, target))
                    continue;
                tween.killed = true;
                count++;
                if (complete)
                    tween.onComplete?.Invoke();
            }
            return count;
        }
    }

    public sealed class Tweener : Tween
    {
        internal Tweener(object target) : base(target) { }
    }

    /// <summary>Appended tweens have already set their end values; the sequence completes with them on the next frame.</summary>
    public sealed class Sequence : Tween
    {
        internal Sequence() : base(null) { }

        public Sequence Append(Tween t)
        {
            return this;
        }

        public Sequence AppendInterval(float interval)
        {
            return this;
        }
    }

    public static class DOTween
    {
        public static Sequence Sequence()
        {
            return new Sequence();
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }
}
