// Stand-in for Unity's player loop, time and coroutines. It is not Unity: the host calls RunFrame to play
// one frame (Start, Update, coroutines, UI mesh rebuilds, end-of-frame coroutines), as the engine would.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal static readonly List<GameObject> s_Objects = new List<GameObject>();
        internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();

        /// <summary>Plays one frame that lasts deltaTime seconds of real time.</summary>
        public static void RunFrame(float deltaTime = 1f / 60f)
        {
            Time.frameCount++;
            Time.unscaledDeltaTime = deltaTime;
            // Time.deltaTime is the given frame length times timeScale, with no upper cap. Unity
            // clamps it to Time.maximumDeltaTime, so a long frame here moves Time.time and
            // WaitForSeconds timers further than Unity would.
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.time += Time.deltaTime;

            foreach (MonoBehaviour behaviour in ActiveBehaviours())
            {
                if (!behaviour.m_Started)
                {
                    behaviour.m_Started = true;
                    behaviour.SendScriptMessage("Start", new object[0]);
                }
            }
            foreach (MonoBehaviour behaviour in ActiveBehaviours())
            {
                behaviour.SendScriptMessage("Update", new object[0]);
            }
            ResumeCoroutines(false);
            foreach (MonoBehaviour behaviour in ActiveBehaviours())
            {
                if (behaviour is UI.Graphic graphic)
                {
                    graphic.RebuildIfDirty();
                }
            }
            ResumeCoroutines(true);
        }

        public static void RunFrames(int count, float deltaTime = 1f / 60f)
        {
            for (int i = 0; i < count; i++)
            {
                RunFrame(deltaTime);
            }
        }

        /// <summary>Unloads the scene: every object is destroyed and time starts again.</summary>
        public static void Reset()
        {
            foreach (GameObject go in s_Objects.ToArray())
            {
                if (go.transform.parent == null)
                {
                    go.DestroyTree();
                }
            }
            s_Coroutines.Clear();
            Time.time = 0;
            Time.timeScale = 1;
        }

        static List<MonoBehaviour> ActiveBehaviours()
        {
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject go in s_Objects.ToArray())
            {
                if (go.activeInHierarchy)
                {
                    foreach (Component component in go.components)
                    {
                        if (component is MonoBehaviour behaviour && behaviour.enabled)
                        {
                            behaviours.Add(behaviour);
                        }
                    }
                }
            }
            return behaviours;
        }

        static void ResumeCoroutines(bool endOfFrame)
        {
            foreach (Coroutine coroutine in s_Coroutines.ToArray())
            {
                if (!coroutine.m_Stopped && coroutine.IsReady(endOfFrame))
                {
                    Step(coroutine);
                }
            }
            s_Coroutines.RemoveAll(c => c.m_Stopped || c.m_Done);
        }

        /// <summary>Runs a coroutine up to its next yield and notes what it waits for.</summary>
        internal static void Step(Coroutine coroutine)
        {
            if (!coroutine.m_Routine.MoveNext())
            {
                coroutine.m_Done = true;
                return;
            }
            object wait = coroutine.m_Routine.Current;
            if (wait is IEnumerator nested)
            {
                wait = coroutine.m_Owner.StartCoroutine(nested);
            }
            coroutine.m_Wait = wait;
            coroutine.m_YieldFrame = Time.frameCount;
            coroutine.m_ResumeTime = wait is WaitForSeconds seconds ? Time.time + seconds.m_Seconds : 0;
            if (!s_Coroutines.Contains(coroutine))
            {
                s_Coroutines.Add(coroutine);
            }
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }

        public static float unscaledDeltaTime { get; internal set; }

        public static float time { get; internal set; }

        public static int frameCount { get; internal set; }

        public static float timeScale { get; set; } = 1;
    }

    public class YieldInstruction
    {
    }

    public abstract class CustomYieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_Owner;
        internal readonly IEnumerator m_Routine;
        internal object m_Wait;
        internal int m_YieldFrame;
        internal float m_ResumeTime;
        internal bool m_Done;
        internal bool m_Stopped;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_Owner = owner;
            m_Routine = routine;
        }

        internal bool IsReady(bool endOfFrame)
        {
            if (m_Wait is WaitForEndOfFrame)
            {
                return endOfFrame;
            }
            if (endOfFrame || m_YieldFrame >= Time.frameCount)
            {
                return false;
            }
            switch (m_Wait)
            {
                case WaitForSeconds _:
                    return Time.time >= m_ResumeTime;
                case CustomYieldInstruction custom:
                    return !custom.keepWaiting;
                case AsyncOperation operation:
                    return operation.isDone;
                case Coroutine inner:
                    return inner.m_Done || inner.m_Stopped;
                default:
                    return true;
            }
        }
    }
}
