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

        /// <summary>
        /// The skin's screens as the app loads them: the skin's package from the server stand-in unpacked
        /// into the data folder with its version stored, the objects ViewMgr works with, the app pointed at
        /// the server. The first ShowView then loads the views from the stored bundle, as offline.
        /// </summary>
        public static void Views(ServerProcess server)
        {
            Start();
            Skin("coach");
            ((AppSettingsConfig)AppDataMgr.Instance.GetDataObj<AppSettingsConfig>()).skinUIVersions["5"] = "2.0";
            using (var http = new System.Net.Http.HttpClient())
                System.IO.Compression.ZipFile.ExtractToDirectory(new System.IO.MemoryStream(http.GetByteArrayAsync("http://127.0.0.1:" + server.HttpPort + "/skin/coach_2.0.zip").Result),
                    System.IO.Path.Combine(Application.persistentDataPath, "AssetBundles"), true);
            Build("GlobalObject : AudioSource, AudioMgr");
            ViewMgr.Instance.UnloadAllViews();
            ABMgr.Instance.Reset();
            ViewMgr.Instance.CurrentSkin = "coach";
            Galsaro.FrameworkSetup.Instance.SetStreamAssetsRootDir(server.Streaming);
            Galsaro.FrameworkSetup.Instance.LoadFiles();
            Priravel.NetSystem.Instance.Connect(1, "127.0.0.1", server.Port);
            Application.internetReachability = NetworkReachability.NotReachable;
        }

        /// <summary>Lets the app run, in real time, with what AppFrameStart pumps every frame.</summary>
        public static void Pump(float seconds)
        {
            for (var clock = System.Diagnostics.Stopwatch.StartNew(); clock.Elapsed.TotalSeconds < seconds; System.Threading.Thread.Sleep(10))
            {
                Engine.Frame(Host.FrameTime);
                ABMgr.Instance.Update();
                OtherThreadCallMgr.Instance.Update();
                Priravel.NetSystem.Instance.Tick(Host.FrameTime);
            }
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
