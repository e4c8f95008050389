// Stand-in for the DOTween tweening library (DG.Tweening). It is not DOTween: DOTween.To moves a value
// linearly from start to end over the duration, one step each frame of the engine stand-in.
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening.Core
{
    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
    public abstract class Tween
    {
        /// <summary>True once the tween has reached its end.</summary>
        public bool IsComplete { get; protected set; }

        internal abstract void Advance(float deltaTime);
    }

    public sealed class Tweener : Tween
    {
        readonly DOSetter<float> m_Setter;
        readonly float m_Start;
        readonly float m_End;
        readonly float m_Duration;
        float m_Elapsed;

        internal Tweener(DOSetter<float> setter, float start, float end, float duration)
        {
            m_Setter = setter;
            m_Start = start;
            m_End = end;
            m_Duration = duration;
        }

        internal override void Advance(float deltaTime)
        {
            m_Elapsed += deltaTime;
            float t = m_Duration <= 0 ? 1 : System.Math.Min(1, m_Elapsed / m_Duration);
            m_Setter(m_Start + (m_End - m_Start) * t);
            IsComplete = t >= 1;
        }
    }

    /// <summary>A group of tweens played one after another; with none appended it ends at once.</summary>
    public sealed class Sequence : Tween
    {
        internal override void Advance(float deltaTime) => IsComplete = true;
    }

    public static class DOTween
    {
        internal static readonly List<Tween> s_Playing = new List<Tween>();
        static GameObject s_Driver;

        public static Sequence Sequence() => Play(new Sequence());

        public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration)
        {
            return Play(new Tweener(setter, startValue, endValue, duration));
        }

        static T Play<T>(T tween) where T : Tween
        {
            if (s_Driver == null || s_Driver.GetComponent<DOTweenComponent>() == null)
            {
                s_Driver = new GameObject("[DOTween]");
                s_Driver.AddComponent<DOTweenComponent>();
            }
            s_Playing.Add(tween);
            return tween;
        }

        /// <summary>The hidden script that moves every playing tween each frame.</summary>
        sealed class DOTweenComponent : MonoBehaviour
        {
            void Update()
            {
                foreach (Tween tween in s_Playing.ToArray())
                {
                    tween.Advance(Time.deltaTime);
                }
                s_Playing.RemoveAll(t => t.IsComplete);
            }
        }
    }
}
