// Stand-in for the DOTween plug-in (not DOTween itself), written from what the game's scripts call:
// a tween starts from the current value, moves its target every frame on scaled time, lands on the
// end value at its duration and then calls its OnComplete. The engine stand-in's frames drive it.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    // Linear is a straight line; the default and the other eases share one curve that slows into
    // its end.
    public enum Ease { Linear, InOutBounce, InFlash }

    public enum RotateMode { Fast }

    public class Tweener
    {
        static readonly List<Tweener> running = new List<Tweener>();
        static readonly System.Random random = new System.Random();
        static GameObject driver;
        UnityEngine.Object target;
        float duration;
        double elapsed;
        System.Action<float> apply;
        bool linear;
        TweenCallback onComplete;

        public Tweener OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        public Tweener SetEase(Ease ease)
        {
            linear = ease == Ease.Linear;
            return this;
        }

        internal static Tweener Go(UnityEngine.Object target, float duration, System.Action<float> apply, bool linear = false)
        {
            if (!driver)
            {
                driver = new GameObject("DOTween");
                driver.AddComponent<TweenDriver>();
                UnityEngine.Object.DontDestroyOnLoad(driver);
            }
            Tweener t = new Tweener { target = target, duration = duration, apply = apply, linear = linear };
            if (duration <= 0)
            {
                apply(1f);
            }
            running.Add(t);
            return t;
        }

        // A tween on a destroyed object stops.
        internal static void Step()
        {
            foreach (Tweener t in running.ToArray())
            {
                if (!t.target)
                {
                    running.Remove(t);
                    continue;
                }
                t.elapsed += Time.deltaTime;
                bool done = t.elapsed >= t.duration - 1e-5;
                float k = done ? 1f : (float)(t.elapsed / t.duration);
                t.apply(t.linear || done ? k : k * (2 - k));
                if (done)
                {
                    running.Remove(t);
                    if (t.onComplete != null)
                    {
                        t.onComplete();
                    }
                }
            }
        }

        internal static float L(float from, float to, float k) { return k >= 1 ? to : from + (to - from) * k; }

        internal static Vector3 L(Vector3 from, Vector3 to, float k) { return k >= 1 ? to : from + (to - from) * k; }

        // Turns each angle the short way round.
        internal static Vector3 Turn(Vector3 from, Vector3 to, float k)
        {
            Vector3 d = to - from;
            return k >= 1 ? to : from + new Vector3(Short(d.x), Short(d.y), Short(d.z)) * k;
        }

        static float Short(float d)
        {
            d %= 360f;
            return d > 180 ? d - 360 : d < -180 ? d + 360 : d;
        }

        internal static float Swing() { return (float)random.NextDouble() * 2 - 1; }
    }

    class TweenDriver : MonoBehaviour
    {
        void Update()
        {
            Tweener.Step();
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// snapping is ignored in this stub, here and in every method below that takes it. DOTween
        /// rounds the tweened values to whole numbers when it is true.
        /// </summary>
        public static Tweener DOMove(this Transform t, Vector3 to, float duration, bool snapping = false)
        {
            Vector3 from = t.position;
            return Tweener.Go(t, duration, k => t.position = Tweener.L(from, to, k));
        }

        public static Tweener DOMoveZ(this Transform t, float to, float duration, bool snapping = false)
        {
            float from = t.position.z;
            return Tweener.Go(t, duration, k => t.position = new Vector3(t.position.x, t.position.y, Tweener.L(from, to, k)));
        }

        public static Tweener DOLocalMove(this Transform t, Vector3 to, float duration, bool snapping = false)
        {
            Vector3 from = t.localPosition;
            return Tweener.Go(t, duration, k => t.localPosition = Tweener.L(from, to, k));
        }

        public static Tweener DOLocalMoveX(this Transform t, float to, float duration, bool snapping = false)
        {
            float from = t.localPosition.x;
            return Tweener.Go(t, duration, k => t.localPosition = new Vector3(Tweener.L(from, to, k), t.localPosition.y, t.localPosition.z));
        }

        public static Tweener DOLocalMoveY(this Transform t, float to, float duration, bool snapping = false)
        {
            float from = t.localPosition.y;
            return Tweener.Go(t, duration, k => t.localPosition = new Vector3(t.localPosition.x, Tweener.L(from, to, k), t.localPosition.z));
        }

        public static Tweener DOLocalMoveZ(this Transform t, float to, float duration, bool snapping = false)
        {
            float from = t.localPosition.z;
            return Tweener.Go(t, duration, k => t.localPosition = new Vector3(t.localPosition.x, t.localPosition.y, Tweener.L(from, to, k)));
        }

        public static Tweener DOScale(this Transform t, Vector3 to, float duration)
        {
            Vector3 from = t.localScale;
            return Tweener.Go(t, duration, k => t.localScale = Tweener.L(from, to, k));
        }

        public static Tweener DOScale(this Transform t, float to, float duration)
        {
            return t.DOScale(new Vector3(to, to, to), duration);
        }

        public static Tweener DOScaleX(this Transform t, float to, float duration)
        {
            float from = t.localScale.x;
            return Tweener.Go(t, duration, k => t.localScale = new Vector3(Tweener.L(from, to, k), t.localScale.y, t.localScale.z));
        }

        public static Tweener DOScaleY(this Transform t, float to, float duration)
        {
            float from = t.localScale.y;
            return Tweener.Go(t, duration, k => t.localScale = new Vector3(t.localScale.x, Tweener.L(from, to, k), t.localScale.z));
        }

        public static Tweener DORotate(this Transform t, Vector3 to, float duration, RotateMode mode)
        {
            return t.DORotateQuaternion(new Quaternion(to), duration);
        }

        public static Tweener DORotateQuaternion(this Transform t, Quaternion to, float duration)
        {
            Vector3 from = t.rotation.eulerAngles;
            return Tweener.Go(t, duration, k => t.rotation = new Quaternion(Tweener.Turn(from, to.eulerAngles, k)));
        }

        public static Tweener DOLocalRotate(this Transform t, Vector3 to, float duration, RotateMode mode = RotateMode.Fast)
        {
            Vector3 from = t.localEulerAngles;
            return Tweener.Go(t, duration, k => t.localEulerAngles = Tweener.Turn(from, to, k));
        }

        // Swings about the start scale, fading out, and ends on it.
        public static Tweener DOPunchScale(this Transform t, Vector3 punch, float duration, int vibrato, float elasticity)
        {
            Vector3 from = t.localScale;
            // elasticity is ignored, and vibrato only sets the count of half swings (vibrato + 1).
            // In DOTween, elasticity sets how far the scale swings back past its start.
            return Tweener.Go(t, duration, k => t.localScale = k >= 1 ? from : from + punch * ((1 - k) * (float)System.Math.Sin(k * System.Math.PI * (vibrato + 1))), true);
        }

        // Shakes about the start position and ends on it.
        public static Tweener DOShakePosition(this Transform t, float duration, float strength, int vibrato, float randomness, bool snapping, bool fadeOut)
        {
            Vector3 from = t.localPosition;
            // vibrato and randomness are ignored, and each frame takes a fresh random offset
            // within a cube. In DOTween, vibrato sets the number of shakes and randomness sets how
            // much their directions vary.
            return Tweener.Go(t, duration, k => t.localPosition = k >= 1 ? from : from + new Vector3(Tweener.Swing(), Tweener.Swing(), Tweener.Swing()) * (fadeOut ? strength * (1 - k) : strength), true);
        }

        public static Tweener DOLocalJump(this Transform t, Vector3 to, float jumpPower, int numJumps, float duration, bool snapping)
        {
            Vector3 from = t.localPosition;
            return Tweener.Go(t, duration, k => t.localPosition = Tweener.L(from, to, k) + Vector3.up * (k >= 1 ? 0 : jumpPower * System.Math.Abs((float)System.Math.Sin(k * System.Math.PI * numJumps))), true);
        }

        public static Tweener DOFillAmount(this Image image, float to, float duration)
        {
            float from = image.fillAmount;
            return Tweener.Go(image, duration, k => image.fillAmount = Tweener.L(from, to, k));
        }

        public static Tweener DOFade(this Material material, float to, float duration)
        {
            float from = material.color.a;
            return Tweener.Go(material, duration, k => material.color = new Color(material.color.r, material.color.g, material.color.b, Tweener.L(from, to, k)));
        }

        public static Tweener DOTiling(this Material material, Vector2 to, float duration)
        {
            Vector2 from = material.mainTextureScale;
            return Tweener.Go(material, duration, k => material.mainTextureScale = new Vector2(Tweener.L(from.x, to.x, k), Tweener.L(from.y, to.y, k)));
        }
    }
}
