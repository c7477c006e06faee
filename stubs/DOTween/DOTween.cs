// Stand-in for DOTween (DG.Tweening): a small working replacement. Each tween really runs over time,
// driven each frame by a hidden "[DOTween]" object of its own, with delay, ease, loops and start and
// complete callbacks; a tween ends quietly once its target is destroyed.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public enum Ease { Linear, OutQuad, OutBack, InElastic, InOutCirc, OutBounce }
    public enum LoopType { Restart, Yoyo }
    public enum RotateMode { Fast }

    public class Tween
    {
        internal UnityEngine.Object target;
        internal float duration, delay, elapsed;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal Action begin;
        internal Action<float> apply;
        internal TweenCallback onStart, onComplete;
        bool started;

        /// <summary>Moves the tween on; false once it has completed or its target is gone.</summary>
        internal bool Tick(float deltaTime)
        {
            if (!target) return false;
            delay -= deltaTime;
            if (delay > 1e-4f) return true;
            if (!started)
            {
                started = true;
                begin();
                onStart?.Invoke();
            }
            elapsed += Math.Min(Math.Max(-delay, 0), deltaTime);
            delay = 0;
            int loop = duration > 0 ? (int)(elapsed / duration) : loops;
            if (loops >= 0 && loop >= loops)
            {
                apply(loopType == LoopType.Yoyo && loops % 2 == 0 ? 0 : 1);
                onComplete?.Invoke();
                return false;
            }
            float p = (elapsed - loop * duration) / duration;
            apply(Eased(loopType == LoopType.Yoyo && loop % 2 == 1 ? 1 - p : p));
            return true;
        }

        float Eased(float p)
        {
            switch (ease)
            {
                case Ease.Linear: return p;
                case Ease.OutBack: return 1 + 2.70158f * (float)Math.Pow(p - 1, 3) + 1.70158f * (float)Math.Pow(p - 1, 2);
                case Ease.InElastic: return p <= 0 || p >= 1 ? p : -(float)(Math.Pow(2, 10 * p - 10) * Math.Sin((10 * p - 10.75) * 2 * Math.PI / 3));
                case Ease.InOutCirc: return p < 0.5f ? (1 - (float)Math.Sqrt(1 - 4 * p * p)) / 2 : ((float)Math.Sqrt(1 - Math.Pow(2 - 2 * p, 2)) + 1) / 2;
                case Ease.OutBounce:
                    if (p < 1 / 2.75f) return 7.5625f * p * p;
                    if (p < 2 / 2.75f) return 7.5625f * (p -= 1.5f / 2.75f) * p + 0.75f;
                    if (p < 2.5f / 2.75f) return 7.5625f * (p -= 2.25f / 2.75f) * p + 0.9375f;
                    return 7.5625f * (p -= 2.625f / 2.75f) * p + 0.984375f;
                default: return 1 - (1 - p) * (1 - p);
            }
        }
    }

    public class Tweener : Tween { }

    /// <summary>Runs the tweens each frame from its own object.</summary>
    public class DOTweenComponent : MonoBehaviour
    {
        internal readonly List<Tween> tweens = new List<Tween>();

        void Update()
        {
            foreach (Tween t in tweens.ToList())
                if (!t.Tick(Time.deltaTime)) tweens.Remove(t);
        }
    }

    public static class DOTween
    {
        static DOTweenComponent runner;

        public static void Init()
        {
            if (runner) return;
            var holder = new GameObject("[DOTween]");
            UnityEngine.Object.DontDestroyOnLoad(holder);
            runner = holder.AddComponent<DOTweenComponent>();
        }

        /// <summary>A tween of a value from where it is when the tween starts to the end value.</summary>
        internal static Tweener To(UnityEngine.Object target, Func<Vector3> get, Action<Vector3> set, Vector3 end, float duration)
        {
            Init();
            var t = new Tweener { target = target, duration = duration };
            Vector3 start = default;
            t.begin = () => start = get();
            t.apply = p => set(Vector3.Lerp(start, end, p));
            runner.tweens.Add(t);
            return t;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.loops = loops; t.loopType = loopType; return t; }
        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { t.onStart = action; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform t, Vector3 end, float duration) => DOTween.To(t, () => t.position, v => t.position = v, end, duration);
        public static Tweener DOMoveX(this Transform t, float end, float duration) =>
            DOTween.To(t, () => t.position, v => t.position = new Vector3(v.x, t.position.y, t.position.z), new Vector3(end, 0, 0), duration);
        public static Tweener DOMoveY(this Transform t, float end, float duration) =>
            DOTween.To(t, () => t.position, v => t.position = new Vector3(t.position.x, v.y, t.position.z), new Vector3(0, end, 0), duration);
        public static Tweener DOLocalMove(this Transform t, Vector3 end, float duration) => DOTween.To(t, () => t.localPosition, v => t.localPosition = v, end, duration);
        public static Tweener DOLocalMoveX(this Transform t, float end, float duration) =>
            DOTween.To(t, () => t.localPosition, v => t.localPosition = new Vector3(v.x, t.localPosition.y, t.localPosition.z), new Vector3(end, 0, 0), duration);
        public static Tweener DOLocalMoveY(this Transform t, float end, float duration) =>
            DOTween.To(t, () => t.localPosition, v => t.localPosition = new Vector3(t.localPosition.x, v.y, t.localPosition.z), new Vector3(0, end, 0), duration);
        public static Tweener DOScale(this Transform t, Vector3 end, float duration) => DOTween.To(t, () => t.localScale, v => t.localScale = v, end, duration);
        public static Tweener DOScale(this Transform t, float end, float duration) => t.DOScale(new Vector3(end, end, end), duration);
        public static Tweener DOScaleY(this Transform t, float end, float duration) =>
            DOTween.To(t, () => t.localScale, v => t.localScale = new Vector3(t.localScale.x, v.y, t.localScale.z), new Vector3(0, end, 0), duration);

        /// <summary>Turns each axis the short way round.</summary>
        public static Tweener DORotate(this Transform t, Vector3 end, float duration, RotateMode mode = RotateMode.Fast)
        {
            Tweener tween = DOTween.To(t, () => t.eulerAngles, v => t.eulerAngles = v, end, duration);
            Action<float> lerp = null;
            tween.begin = () =>
            {
                Vector3 s = t.eulerAngles, d = end - s;
                d = new Vector3(Mathf.Repeat(d.x + 180, 360) - 180, Mathf.Repeat(d.y + 180, 360) - 180, Mathf.Repeat(d.z + 180, 360) - 180);
                lerp = p => t.eulerAngles = s + d * p;
            };
            tween.apply = p => lerp(p);
            return tween;
        }

        /// <summary>Scales out by punch and springs back to the starting scale.</summary>
        public static Tweener DOPunchScale(this Transform t, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1)
        {
            Tweener tween = DOTween.To(t, () => t.localScale, v => t.localScale = v, t.localScale, duration);
            Vector3 start = default;
            tween.begin = () => start = t.localScale;
            tween.apply = p => t.localScale = start + punch * ((float)Math.Sin(p * Math.PI * (vibrato + 1)) * (1 - p));
            return tween.SetEase(Ease.Linear);
        }

        /// <summary>Moves to the end with numJumps arcs of height power.</summary>
        public static Tweener DOJump(this Transform t, Vector3 end, float power, int numJumps, float duration) =>
            Jump(t, () => t.position, v => t.position = v, end, power, numJumps, duration);
        public static Tweener DOLocalJump(this Transform t, Vector3 end, float power, int numJumps, float duration) =>
            Jump(t, () => t.localPosition, v => t.localPosition = v, end, power, numJumps, duration);

        static Tweener Jump(Transform t, Func<Vector3> get, Action<Vector3> set, Vector3 end, float power, int numJumps, float duration)
        {
            Tweener tween = DOTween.To(t, get, set, end, duration);
            Action<float> line = tween.apply;
            tween.apply = p =>
            {
                line(p);
                float arc = p * Math.Max(numJumps, 1) % 1;
                set(get() + new Vector3(0, power * 4 * arc * (1 - arc), 0));
            };
            return tween.SetEase(Ease.Linear);
        }

        public static Tweener DOFade(this SpriteRenderer r, float end, float duration) =>
            DOTween.To(r, () => new Vector3(r.color.a, 0, 0), v => r.color = new Color(r.color.r, r.color.g, r.color.b, v.x), new Vector3(end, 0, 0), duration);
        public static Tweener DOFade(this Image i, float end, float duration) =>
            DOTween.To(i, () => new Vector3(i.color.a, 0, 0), v => i.color = new Color(i.color.r, i.color.g, i.color.b, v.x), new Vector3(end, 0, 0), duration);
        public static Tweener DOFillAmount(this Image i, float end, float duration) =>
            DOTween.To(i, () => new Vector3(i.fillAmount, 0, 0), v => i.fillAmount = v.x, new Vector3(end, 0, 0), duration);
    }
}
