// Small working replacement for DOTween: tweens that really move their values over the engine's
// frames, through one hidden MonoBehaviour's Update. Only what the game calls: DOTween.To for
// floats, Transform.DOScale and DOMove, Image and CanvasGroup DOFade, DOKill, and the settings
// SetEase (Linear, OutBack; OutQuad when unset), SetDelay, SetUpdate, SetLoops (Yoyo),
// ChangeStartValue, OnUpdate and OnComplete.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public enum Ease
    {
        Linear,
        OutQuad,
        OutBack
    }

    public enum LoopType
    {
        Restart,
        Yoyo
    }

    public class Tweener
    {
        internal object target;
        internal Func<Vector3> getter;
        internal Action<Vector3> setter;
        internal Vector3 startValue;
        internal Vector3 endValue;
        internal bool started;
        internal float duration;
        internal float delay;
        internal float elapsed;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal Action onUpdate;
        internal Action onComplete;

        public Tweener SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        public Tweener SetDelay(float delay)
        {
            this.delay = delay;
            return this;
        }

        /// <summary>
        /// Time-scale independence: the engine has no time scale, so every tween already has it.
        /// </summary>
        public Tweener SetUpdate(bool isIndependentUpdate)
        {
            return this;
        }

        /// <summary>
        /// A loops value of -1 makes this stub complete the tween on its first frame, unlike
        /// DOTween, where -1 loops forever.
        /// </summary>
        public Tweener SetLoops(int loops, LoopType loopType)
        {
            this.loops = loops;
            this.loopType = loopType;
            return this;
        }

        public Tweener ChangeStartValue(object newStartValue, float newDuration = -1f)
        {
            startValue = (Vector3)newStartValue;
            started = true;
            if (newDuration > 0f)
            {
                duration = newDuration;
            }
            return this;
        }

        public Tweener OnUpdate(Action action)
        {
            onUpdate = action;
            return this;
        }

        public Tweener OnComplete(Action action)
        {
            onComplete = action;
            return this;
        }

        // Moves the tween on by one frame; true once it has completed.
        internal bool Update(float deltaTime)
        {
            if (delay > 0f)
            {
                delay -= deltaTime;
                return false;
            }
            if (!started)
            {
                startValue = getter();
                started = true;
            }
            elapsed += deltaTime;
            int loop = (int)(elapsed / duration);
            float t = elapsed / duration - loop;
            bool complete = loop >= loops;
            if (complete)
            {
                loop = loops - 1;
                t = 1f;
            }
            if (loopType == LoopType.Yoyo && loop % 2 == 1)
            {
                t = 1f - t;
            }
            setter(startValue + (endValue - startValue) * Evaluate(t));
            if (onUpdate != null)
            {
                onUpdate();
            }
            if (complete && onComplete != null)
            {
                onComplete();
            }
            return complete;
        }

        private float Evaluate(float t)
        {
            switch (ease)
            {
                case Ease.Linear:
                    return t;
                case Ease.OutBack:
                    t -= 1f;
                    return t * t * (2.70158f * t + 1.70158f) + 1f;
                default:
                    return -t * (t - 2f);
            }
        }
    }

    public static class DOTween
    {
        public static Tweener To(Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            return DOTween.Play(null, delegate
            {
                return new Vector3(getter(), 0f, 0f);
            }, delegate (Vector3 value)
            {
                setter(value.x);
            }, new Vector3(endValue, 0f, 0f), duration);
        }

        internal static Tweener Play(object target, Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration)
        {
            Tweener tweener = new Tweener();
            tweener.target = target;
            tweener.getter = getter;
            tweener.setter = setter;
            tweener.endValue = endValue;
            tweener.duration = duration;
            DOTweenComponent.Instance.tweens.Add(tweener);
            return tweener;
        }
    }

    /// <summary>
    /// The hidden object that runs every tween on the engine's frames.
    /// </summary>
    public class DOTweenComponent : MonoBehaviour
    {
        private static DOTweenComponent instance;
        internal List<Tweener> tweens = new List<Tweener>();

        internal static DOTweenComponent Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new GameObject("[DOTween]").AddComponent<DOTweenComponent>();
                }
                return instance;
            }
        }

        private void Update()
        {
            foreach (Tweener tweener in tweens.ToArray())
            {
                if (tweens.Contains(tweener) && tweener.Update(Time.deltaTime))
                {
                    tweens.Remove(tweener);
                }
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Play(target, delegate
            {
                return target.localScale;
            }, delegate (Vector3 value)
            {
                target.localScale = value;
            }, endValue, duration);
        }

        /// <summary>
        /// The snapping argument is ignored here. DOTween rounds the moved values to whole numbers
        /// when snapping is true.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return DOTween.Play(target, delegate
            {
                return target.position;
            }, delegate (Vector3 value)
            {
                target.position = value;
            }, endValue, duration);
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return DOTween.Play(target, delegate
            {
                return new Vector3(target.alpha, 0f, 0f);
            }, delegate (Vector3 value)
            {
                target.alpha = value.x;
            }, new Vector3(endValue, 0f, 0f), duration);
        }

        public static Tweener DOFade(this Image target, float endValue, float duration)
        {
            return DOTween.Play(target, delegate
            {
                return new Vector3(target.color.a, 0f, 0f);
            }, delegate (Vector3 value)
            {
                target.color = new Color(target.color.r, target.color.g, target.color.b, value.x);
            }, new Vector3(endValue, 0f, 0f), duration);
        }

        /// <summary>
        /// Kills the target's tweens where they stand.
        /// </summary>
        public static void DOKill(this Component target)
        {
            DOTweenComponent.Instance.tweens.RemoveAll(delegate (Tweener tweener)
            {
                return ReferenceEquals(tweener.target, target);
            });
        }
    }
}
