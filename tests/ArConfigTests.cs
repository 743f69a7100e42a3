/*
 * Checks that LoadARConfig reads its settings from either a skin's clone folder or a downloaded
 * folder, and builds one tracked image target per listed name. WriteConfig lays out a full set of
 * config files in one folder. Load starts a fresh engine, builds the AR camera with DownARConfig
 * disabled, adds LoadARConfig and runs one frame. The single test writes both folders, then loads
 * once with the download incomplete and once after the missing file is restored.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Vuforia;
using Xunit;

namespace Tests
{
    [Collection("engine")]
    public class ArConfigTests
    {
        /// <summary>
        /// Writes an XML list with one ImageTarget per name, an empty .dat file and four JSON maps
        /// keyed by "laohu". The cn value is both the Chinese text and the key of the reverse map,
        /// so two folders written with different cn values show which folder was read.
        /// </summary>
        static void WriteConfig(string dir, string cn, params string[] targets)
        {
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "KaYun.xml"), "<QCARConfig><Tracking>"
                + string.Concat(targets.Select(t => $"<ImageTarget name=\"{t}\" size=\"1 1\" />")) + "</Tracking></QCARConfig>");
            File.WriteAllText(Path.Combine(dir, "KaYun.dat"), "");
            File.WriteAllText(Path.Combine(dir, "Str_CNConfig.json"), "{\"laohu\":\"" + cn + "\"}");
            File.WriteAllText(Path.Combine(dir, "Str_ENConfig.json"), "{\"laohu\":\"tiger\"}");
            File.WriteAllText(Path.Combine(dir, "CN_StrConfig.json"), "{\"" + cn + "\":\"laohu\"}");
            File.WriteAllText(Path.Combine(dir, "Str_EffectConfig.json"), "{\"laohu\":\"Blue\"}");
        }

        static LoadARConfig Load()
        {
            InProcess.Start();
            // DownARConfig is disabled so its Start and Update are not called in the frame, and
            // only LoadARConfig's startup is under test.
            InProcess.Build("ARCamera : Camera").AddComponent<DownARConfig>().enabled = false;
            var config = new GameObject("ARConfig").AddComponent<LoadARConfig>();
            // One frame lets LoadARConfig's startup run before the getters are read.
            Engine.Frame(Host.FrameTime);
            return config;
        }

        [Fact]
        public void LoadARConfig_reads_the_clone_or_a_complete_download_and_handles_each_target()
        {
            InProcess.Skin("test");
            string clone = Path.Combine(Application.persistentDataPath, "DefaultARConfigClone_Test");
            string download = Path.Combine(Application.persistentDataPath, "AssetBundles", "ARConfig_Test");
            WriteConfig(clone, "老虎", "laohu", "banma");
            File.WriteAllText(Path.Combine(clone, "PermissionListName.json"), "[\"laohu\"]");
            WriteConfig(download, "大老虎", "laohu", "banma", "xigua");
            // Deleting one of the six files leaves the download incomplete, so the first load is
            // expected to fall back to the clone: "老虎" and two targets.
            File.Delete(Path.Combine(download, "Str_EffectConfig.json"));

            LoadARConfig config = Load();
            Assert.Equal("老虎", config.GetStr_CNConfig["laohu"]);
            Assert.Equal(("tiger", "laohu", "Blue"), (config.GetStr_ENConfig["laohu"], config.GetCN_StrConfig["老虎"], config.GetEffectPermission["laohu"]));
            Assert.Equal(new[] { "laohu" }, config.GetPermissionsName);
            Assert.NotNull(config.GetDataSet);
            var targets = Object.FindObjectsOfType<ImageTargetBehaviour>();
            // The names are sorted because FindObjectsOfType returns objects in no fixed order.
            Assert.Equal(new[] { "banma", "laohu" }, targets.Select(t => t.TrackableName).OrderBy(n => n));
            Assert.All(targets, t => Assert.NotNull(t.GetComponent<DefaultTrackableEventHandlerVELRETRA>()));

            // An empty map restores the missing file, so the second load is expected to use the
            // download: its cn value and three targets. The permission list still matches the
            // clone, since only the clone folder has one.
            File.WriteAllText(Path.Combine(download, "Str_EffectConfig.json"), "{}");
            config = Load();
            Assert.Equal("大老虎", config.GetStr_CNConfig["laohu"]);
            Assert.Equal(new[] { "laohu" }, config.GetPermissionsName);
            Assert.Equal(3, Object.FindObjectsOfType<ImageTargetBehaviour>().Length);
        }
    }
}
