// A small replacement for DOTween, written from Basics and Sequences: linear tweens that Engine.Frame drives.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public enum LogBehaviour { ErrorsOnly }

    public enum LoopType { Yoyo }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();
        static GameObject runner;

        /// <summary>
        /// Recycling, safe mode and logging change nothing in this replacement.
        /// </summary>
        public static void Init(bool recycleAllByDefault, bool useSafeMode, LogBehaviour logBehaviour)
        {
        }

        public static Tweener To(Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration)
        {
            return Play(new Tweener(getter, setter, endValue, duration));
        }

        public static Sequence Sequence() => Play(new Sequence());

        static T Play<T>(T tween) where T : Tween
        {
            if (runner == null)
            {
                runner = new GameObject("[DOTween]");
                runner.AddComponent<DOTweenComponent>();
                UnityEngine.Object.DontDestroyOnLoad(runner);
            }
            tweens.Add(tween);
            return tween;
        }
    }

    class DOTweenComponent : MonoBehaviour
    {
        void Update()
        {
            foreach (Tween tween in DOTween.tweens.ToList())
            {
                if (tween.Advance(Time.deltaTime)) DOTween.tweens.Remove(tween);
            }
        }
    }

    public abstract class Tween
    {
        internal bool relative;
        int loops = 1;
        float elapsed;

        public abstract float Duration();

        internal abstract void Goto(float time);

        public Tween SetRelative()
        {
            relative = true;
            return this;
        }

        /// <summary>
        /// Yoyo is the only loop type: each second loop plays back. Loops of -1 repeat without end.
        /// </summary>
        public Tween SetLoops(int loops, LoopType loopType)
        {
            this.loops = loops;
            return this;
        }

        /// <summary>
        /// Moves the tween on by deltaTime and tells whether all its loops are done.
        /// </summary>
        internal bool Advance(float deltaTime)
        {
            elapsed += deltaTime;
            int loop = (int)(elapsed / Duration());
            bool complete = loops != -1 && loop >= loops;
            if (complete) loop = loops;
            float time = complete ? 0 : elapsed - loop * Duration();
            Goto(loop % 2 == 0 ? time : Duration() - time);
            return complete;
        }
    }

    public class Tweener : Tween
    {
        readonly Func<Vector3> getter;
        readonly Action<Vector3> setter;
        readonly float duration;
        Vector3 start, end;
        bool running;

        internal Tweener(Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration)
        {
            this.getter = getter;
            this.setter = setter;
            end = endValue;
            this.duration = duration;
        }

        public override float Duration() => duration;

        /// <summary>
        /// The start value is taken the first time the tween runs; before that a time below 0 leaves it alone.
        /// </summary>
        internal override void Goto(float time)
        {
            if (time < 0 && !running) return;
            if (!running)
            {
                running = true;
                start = getter();
                if (relative) end += start;
            }
            // Values change linearly with time here, while DOTween eases with OutQuad unless
            // another ease is set.
            setter(start + (end - start) * Math.Clamp(time / duration, 0, 1));
        }
    }

    public class Sequence : Tween
    {
        readonly List<(float at, Tween tween)> items = new List<(float at, Tween tween)>();

        public Sequence Append(Tween tween) => Insert(Duration(), tween);

        public Sequence Join(Tween tween) => Insert(items.Last().at, tween);

        public Sequence Insert(float atPosition, Tween tween)
        {
            DOTween.tweens.Remove(tween);
            items.Add((atPosition, tween));
            return this;
        }

        public override float Duration() => items.Select(i => i.at + i.tween.Duration()).DefaultIfEmpty().Max();

        internal override void Goto(float time)
        {
            foreach ((float at, Tween tween) in items) tween.Goto(time - at);
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.To(() => target.position, v => target.position = v, endValue, duration);
        }

        public static Tweener DOMoveX(this Transform target, float endValue, float duration)
        {
            return Axis(() => target.position.x, x => target.position = new Vector3(x, target.position.y, target.position.z), endValue, duration);
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration)
        {
            return Axis(() => target.position.y, y => target.position = new Vector3(target.position.x, y, target.position.z), endValue, duration);
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.To(() => target.eulerAngles, v => target.eulerAngles = v, endValue, duration);
        }

        public static Tweener DOScaleY(this Transform target, float endValue, float duration)
        {
            return Axis(() => target.localScale.y, y => target.localScale = new Vector3(target.localScale.x, y, target.localScale.z), endValue, duration);
        }

        /// <summary>
        /// A tween of one value, carried in x, so that it changes nothing else.
        /// </summary>
        static Tweener Axis(Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            return DOTween.To(() => new Vector3(getter(), 0, 0), v => setter(v.x), new Vector3(endValue, 0, 0), duration);
        }
    }
}
