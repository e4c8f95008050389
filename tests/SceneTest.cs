using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UnityGameMain.Tests
{
    /// <summary>
    /// Each test starts on an empty scene and collects what is logged.
    /// </summary>
    public abstract class SceneTest : IDisposable
    {
        protected readonly List<string> Logs = new List<string>();

        protected SceneTest()
        {
            PlayerLoop.Reset();
            Screen.SetResolution(1280, 720, true);
            Application.logMessageReceived += OnLog;
        }

        public void Dispose()
        {
            Application.logMessageReceived -= OnLog;
        }

        void OnLog(string condition, string stackTrace, LogType type)
        {
            Logs.Add(type + ": " + condition);
        }

        /// <summary>
        /// Plays frames until done says so, waiting a little between frames for background work.
        /// </summary>
        protected static void RunFramesUntil(Func<bool> done)
        {
            for (int i = 0; i < 500 && !done(); i++)
            {
                PlayerLoop.RunFrame();
                System.Threading.Thread.Sleep(5);
            }
        }
    }
}
