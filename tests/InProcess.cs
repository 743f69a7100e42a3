using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: Xunit.CollectionBehavior(MaxParallelThreads = 4)]

namespace Tests
{
    /// <summary>Tests that drive the engine in this process share its state, so they run one at a time.</summary>
    [CollectionDefinition("engine", DisableParallelization = true)]
    public class EngineCollection { }

    static class InProcess
    {
        static bool started;

        /// <summary>The Player's host in this process, with a data folder of its own; the scene's own objects are cleared.</summary>
        public static void Start()
        {
            if (!started) Assert.Null(Host.Start("--data", Player.NewFolder(), "--cache", Player.NewFolder()));
            started = true;
            foreach (GameObject r in Engine.Roots) UnityEngine.Object.Destroy(r);
            Engine.Frame(Host.FrameTime);
        }

        /// <summary>The app's stored data loaded (once), with the given skin current.</summary>
        public static void Skin(string skin)
        {
            if (AppDataMgr.Instance.GetDataObj<AppSettingsConfig>() == null) AppDataMgr.Instance.Init();
            ((AppSettingsConfig)AppDataMgr.Instance.GetDataObj<AppSettingsConfig>()).currentSkin = skin;
        }

        /// <summary>Puts a layout's object into the scene and runs a frame, so its scripts have started.</summary>
        public static GameObject Build(string layout)
        {
            GameObject go = Layout.Build(layout, "test", true, Resources.Load).Single();
            Engine.Frame(Host.FrameTime);
            return go;
        }
    }
}
