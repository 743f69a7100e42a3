/*
 * Runs developer scenes in the Player and checks framework pieces in-process. ABMgrTestRun fetches
 * two packages from the test server and extracts them into AssetBundles, then starts the Player
 * offline with the ABMgrTest scene added. AudioTestRun drives the audio test buttons.
 * FrameworkTests checks Priravel's init and destroy logging, Galsaro's Event countdown and
 * MyRandom.
 */
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using Galsaro;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    public class ABMgrTestRun
    {
        [Fact]
        public void ABMgrTest_loads_its_bundle_and_shows_the_tiger()
        {
            using var server = new ServerProcess();
            string data = Player.NewFolder();
            using (var http = new HttpClient())
                foreach (string package in new[] { "skin/test_2.0.zip", "ar/test_2.0.zip" })
                    ZipFile.ExtractToDirectory(new MemoryStream(http.GetByteArrayAsync("http://127.0.0.1:" + server.HttpPort + "/" + package).Result), Path.Combine(data, "AssetBundles"), true);
            string output = Player.Run(data, "net none; wait 1; show", "--add", "ABMgrTest");
            // Exactly one line that reads laohu(Clone) means the model was instantiated exactly
            // once.
            Assert.Single(Regex.Matches(Player.Shows(output)[1], "^laohu\\(Clone\\)$", RegexOptions.Multiline));
        }
    }

    public class AudioTestRun
    {
        [Fact]
        public void AudioTests_buttons_play_and_stop_the_sounds_through_AudioMgr()
        {
            // playBG should start music on GlobalObject. After play trans and stopBG, the test
            // object's source should be playing and GlobalObject should not.
            string[] shows = Player.Shows(Player.Run(Player.NewFolder(), "net none; wait 4; click playBG; show; click play trans; click stopBG; show", "--add", "AudioTest"));
            Assert.Contains("GlobalObject [playing yanyuan]", shows[1]);
            Assert.Contains("AudioTest\n  Audio:mario [playing mario]\n", shows[2]);
            Assert.DoesNotContain("GlobalObject [playing", shows[2]);
        }
    }

    [Collection("engine")]
    public class FrameworkTests
    {
        [Fact]
        public void Priravel_drives_EngineSystem_and_Galsaros_Event_and_MyRandom_work_as_written()
        {
            InProcess.Start();
            var lines = new System.Collections.Generic.List<string>();
            var framework = new Priravel.Priravel();
            // The callback routes log lines into the list, so the EngineSystem begin and end lines
            // can be compared in order.
            framework.Init(() => LoggerSystem.Instance.SetConsoleLogger(new Logger(lines.Add)));
            framework.Destroy();
            Assert.Equal(new[] { "[INFO] EngineSystem    init  begin", "[INFO] EngineSystem    init  end", "[INFO] EngineSystem    destroy  begin", "[INFO] EngineSystem    destroy  end" },
                lines.FindAll(l => l.Contains("EngineSystem")));

            var e = new Event("k", new object[] { 1 }, 2);
            var fired = new System.Collections.Generic.List<bool>();
            // An Event built with 2 is checked before each tick and gives false, false, true,
            // false: it can fire once, after two ticks, and not again.
            for (int i = 0; i < 4; i++) { fired.Add(e.CanFire()); e.DoTick(); }
            Assert.Equal(new[] { false, false, true, false }, fired);
            // Built without the count, an Event can fire at once.
            Assert.True(new Event("k", null).CanFire());
            Assert.Equal("k", e.GetKey());

            // GetRandomNum1000 is expected between 0 and 999 inclusive, and CreateOne places its
            // object at the origin.
            Assert.InRange(new MyRandom().GetRandomNum1000(), 0, 999);
            Assert.Equal(UnityEngine.Vector3.zero, new MyRandom().CreateOne().transform.position);
        }
    }
}
