/*
 * Runs the player as a separate process against a local test server to check the skin picker, the
 * settings sliders and the cache cleaner end to end. Each test seeds a user-data folder and runs
 * one semicolon-separated script. It then splits the output into the dumps of its show commands,
 * so shows[n] is the n-th dump, and checks those dumps and the files the run left on disk.
 */
using System.IO;
using Xunit;

namespace Tests
{
    public class SkinTest
    {
        [Fact]
        public void SkinView_marks_the_unlocked_and_current_skins_and_switches_to_another_unlocked_one()
        {
            using var server = new ServerProcess();
            // Skins 2 and 5 start unlocked. The script logs in as a guest, opens the skin view,
            // taps the current skin, tries a locked one with a barcode and then switches to Coach.
            string data = Player.WithUserData("{\"activeSkins\":[2,5]}");
            string output = Player.Run(data, Logins.GuestLogin + "; click SureBtn; wait 2.5; click SkinBtn; wait 0.5; show; click Capable; show"
                + "; click Clothe; click SureBtn; scan 6901234567892; wait 1; show; click SureBtn; click Coach; wait 0.5; click SureBtn; wait 3; show",
                "--streaming", server.Streaming);
            string[] shows = Player.Shows(output);
            // The indentation is matched exactly: Capable and Coach carry SkinBG, and only Capable
            // also has Side.
            Assert.Contains("          Capable\n            SkinBG\n              Side\n          Cappp\n          Clothe\n          Coach\n            SkinBG\n          Instead\n", shows[1]);
            Assert.Contains("Text \"已是当前皮肤哦O(∩_∩)O\"", shows[2]);
            Assert.Contains("Content \"条形码已经被扫描过啦，不能重复使用哦\"", shows[3]);
            Assert.Contains("  HomeView(Clone)\n", shows[4]);
            Assert.DoesNotContain("SkinView", shows[4]);
            // The switch is saved in AppSettings.ky, and the coach bundle ends up under
            // AssetBundles/coach.
            Assert.Contains("\"currentSkin\":\"coach\"", File.ReadAllText(Path.Combine(data, "appdata", "AppSettings.ky")));
            Assert.True(File.Exists(Path.Combine(data, "AssetBundles", "coach", "coach")));
        }
    }

    public class SettingTest
    {
        [Fact]
        public void The_music_volume_applies_at_once_and_the_saved_volumes_come_back_at_the_next_start()
        {
            using var server = new ServerProcess();
            string data = Player.WithUserData(Logins.Unlocked);
            // Open is appended to both runs, so each run ends with the settings view dumped.
            const string Open = "; click SettingBtn; wait 0.5; show";
            string[] first = Player.Shows(Player.Run(data, Logins.GuestLogin + "; click SureBtn; wait 2.5" + Open
                + "; slide MusicText/Slider 0.2; slide SoundText/Slider 0.7; show; click SettingView(Clone)/BG/CloseBtn", "--streaming", server.Streaming));
            // Before sliding, the music slider sits at 0.5; the next dump already shows 0.2 on the
            // playing audio.
            Assert.Contains("MusicText\n          Slider [0.5]", first[1]);
            Assert.Contains("GlobalObject [playing Home] [volume 0.2]\n", first[2]);
            // The second run reuses the same data folder, and its first dump, taken before login,
            // already has volume 0.2.
            string[] again = Player.Shows(Player.Run(data, "wait 4; show; click Login/GuestBtn; wait 1.5" + Open, "--streaming", server.Streaming));
            Assert.Contains("GlobalObject [playing Home] [volume 0.2]\n", again[1]);
            Assert.Contains("SoundText\n          Slider [0.7]\n        ButtonText\n          Slider [1]\n        MusicText\n          Slider [0.2]", again[2]);
        }
    }

    public class ClearCacheTest
    {
        [Fact]
        public void ClearCacheView_shows_the_caches_sizes_and_clears_only_the_checked_ones()
        {
            using var server = new ServerProcess();
            string data = Player.WithUserData(Logins.Unlocked);
            // A 2048-byte picture and a 3072-byte sound, listed in StoryData.ky by URL, should
            // show as 2.0KB and 3.0KB.
            string texture = Path.Combine(data, "MultimediaData", "Texture"), audio = Path.Combine(data, "MultimediaData", "Audio");
            Directory.CreateDirectory(texture);
            Directory.CreateDirectory(audio);
            File.WriteAllBytes(Path.Combine(texture, "p1.png"), new byte[2048]);
            File.WriteAllBytes(Path.Combine(audio, "a1.mp3"), new byte[3072]);
            File.WriteAllText(Path.Combine(data, "appdata", "StoryData.ky"),
                "{\"urlToLocalPath\":{\"http://x/p1.png\":\"" + Path.Combine(texture, "p1.png") + "\",\"http://x/a1.mp3\":\"" + Path.Combine(audio, "a1.mp3") + "\"}}");
            string[] shows = Player.Shows(Player.Run(data, Logins.GuestLogin + "; click SureBtn; wait 2.5; click SettingBtn; click ClearCacheBtn; wait 0.5; show"
                + "; click PhotoCache/Toggle; click SureBtn; show; click PhotoCache/Toggle; click AudioCache/Toggle; click SureBtn; show", "--streaming", server.Streaming));
            Assert.Contains("PhotoCache\n          Toggle [off]\n          Size \"2.0KB\"", shows[1]);
            Assert.Contains("AudioCache\n          Toggle [off]\n          Size \"3.0KB\"", shows[1]);
            // Clearing with only PhotoCache checked empties the picture cache and leaves audio at
            // 3.0KB.
            Assert.Contains("Size \"0.0KB\"", shows[2]);
            Assert.Contains("Size \"3.0KB\"", shows[2]);
            Assert.DoesNotContain("3.0KB", shows[3]);
            Assert.Empty(Directory.GetFiles(texture));
            Assert.Empty(Directory.GetFiles(audio));
            // After both clears the files are gone, and their URL entries are dropped from
            // StoryData.ky.
            Assert.DoesNotContain("http://x/", File.ReadAllText(Path.Combine(data, "appdata", "StoryData.ky")));
        }
    }
}
