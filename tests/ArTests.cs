/*
 * End-to-end tests of the AR mode, run in the Player against a ServerProcess; each drives a
 * command script and checks the text dump that each "show" prints. Ar holds the shared route.
 * Enter logs in a guest, confirms the activation check and the AR download, and waits for the
 * scene. Run splits the output at each show, so part 0 is what came before the first show.
 * Unlocked reads the permission list that the run wrote. Most classes start from the
 * Logins.Unlocked user data, the demo tests start from an empty folder, and PermissionWriteTest
 * drives the view in-process instead.
 */
using System.IO;
using UnityEngine;
using Xunit;

namespace Tests
{
    static class Ar
    {
        /// <summary>A guest behind the activation check on HomeView, then Play: the AR download confirmed, the AR scene.</summary>
        public const string Enter = Logins.GuestLogin + "; click SureBtn; wait 2.5; click PlayBtn; wait 1; click SureBtn; wait 2.5";

        /// <summary>The outputs of the script's shows (0: before the first), run in AR behind the check; data is the run's persistentDataPath.</summary>
        public static string[] Run(string script, out string data)
        {
            // The server is disposed when Run returns, after Player.Run has finished with it.
            using var server = new ServerProcess();
            data = Player.WithUserData(Logins.Unlocked);
            // Splitting at "> show" gives one more part than there are shows; part n holds show
            // n's dump plus the output of every command up to the next show.
            return Player.Run(data, Enter + "; " + script, "--streaming", server.Streaming).Split("> show");
        }

        public static string Unlocked(string data)
        {
            // The list sits in the Coach skin's clone folder, and tests compare its raw JSON text,
            // so entry order and formatting both matter.
            return File.ReadAllText(Path.Combine(data, "DefaultARConfigClone_Coach", "PermissionListName.json"));
        }
    }

    public class EnterArTest
    {
        [Fact]
        public void Play_downloads_the_AR_content_once_confirmed_then_enters_AR_and_offline_without_it_asks_for_the_network()
        {
            using var server = new ServerProcess();
            string data = Player.WithUserData(Logins.Unlocked);
            // With the network off, Play is expected to give a network hint. Once wifi is back,
            // Play gives the download prompt, confirming opens the download view, and 2.5 seconds
            // later the AR scene is up.
            string[] shows = Player.Run(data, Logins.GuestLogin + "; click SureBtn; wait 2.5; net none; click PlayBtn; wait 0.5; show; click SureBtn; net wifi; click PlayBtn; wait 1; show; click SureBtn; show; wait 2.5; show",
                "--streaming", server.Streaming).Split("> show");
            Assert.Contains("Content \"资源需要更新，请打开网络后再试\"", shows[1]);
            Assert.Contains("Content \"首次进入“启智乐园”之前，需要下载模块资源，请保持网络畅通，点击“确定”按钮就可以开始下载啦！\"", shows[2]);
            Assert.Contains("  ARAssetsDownloadView(Clone)\n    LoadSlider", shows[3]);
            Assert.Contains("  ARUIView(Clone)\n    ARViewCamera\n    NameText \"\"\n", shows[4]);
            Assert.Contains("    QuiteButtonImage\n    Atlas_Head <coach_Atlas>\n", shows[4]);
            Assert.Contains("ARRoot\nARCamera\nCanvas\n  shiwanlaohu\nLoadARConfig\nImageTarget_banma\n", shows[4]);
            Assert.DoesNotContain("HomeView", shows[4]);
            // The entry for key "5" is searched only inside the ARSourceVersions object of the
            // saved settings, which is cut off at its first closing brace.
            Assert.Contains("\"5\":\"2.0\"", File.ReadAllText(Path.Combine(data, "appdata", "AppSettings.ky")).Split("ARSourceVersions")[1].Split('}')[0]);
            Assert.True(File.Exists(Path.Combine(data, "AssetBundles", "coach", "laohu_")));
            Assert.True(File.Exists(Path.Combine(data, "AssetBundles", "ARConfig_Coach", "KaYun.xml")));
            // No card has been found yet, so the list is expected to hold its single starting
            // entry.
            Assert.Equal("[\"qq1234h\"]", Ar.Unlocked(data));
        }
    }

    public class CardsTest
    {
        [Fact]
        public void A_card_in_view_brings_its_model_name_effect_and_voice_and_is_unlocked_out_of_view_its_model_waits_before_the_camera()
        {
            // laohu is found and lost, then banma is found. Each find is expected to bring the
            // name text, the found effect and the model on its target. A loss is expected to clear
            // the name and move the model under ARCamera, turned to 220 degrees.
            string[] shows = Ar.Run("track laohu; show; lose laohu; show; track banma; show", out string data);
            Assert.Contains("    NameText \"<size=102>老虎\ntiger</size>\"\n", shows[1]);
            Assert.Contains("ARRoot [playing laohu_0]\n", shows[1]);
            Assert.Contains("ImageTarget_laohu\n  Effect_OnFound(Clone)\n  laohu turned (0.00, 180.00, 0.00)\n", shows[1]);
            Assert.Contains("    NameText \"\"\n", shows[2]);
            Assert.Contains("ARCamera\n  laohu turned (0.00, 220.00, 0.00)\n    Effect_OnLost(Clone)\n", shows[2]);
            Assert.Contains("ARCamera\nCanvas", shows[3]);
            Assert.Contains("ImageTarget_banma\n  Effect_OnFound(Clone)\n  banma turned (0.00, 180.00, 0.00)\n", shows[3]);
            Assert.Contains("\"<size=102>斑马\nzebra</size>\"", shows[3]);
            // Each card found is appended to the list in the order it was found.
            Assert.Equal("[\"qq1234h\",\"laohu\",\"banma\"]", Ar.Unlocked(data));
        }

        [Fact]
        public void A_card_whose_sound_bundle_is_missing_brings_no_model_each_time_it_is_summoned_or_found_and_leaves_nothing_loaded()
        {
            using var server = new ServerProcess();
            string data = Player.WithUserData(Logins.Unlocked);
            // The callback deletes banma's sound bundle on every show line. File.Delete does
            // nothing once the file is gone, so from the first show on, the summons and later
            // finds all run with the bundle missing.
            string output = Player.Run(data, Ar.Enter + "; track banma; lose banma; show; wait 1; click CallModelsBtn; click CallModelButton; say 斑马; show; click CallModelButton; say 斑马; "
                + "click QuiteCallModel; track banma; lose banma; track banma; show; lose banma; track laohu; show",
                line => { if (line == "> show") File.Delete(Path.Combine(data, "AssetBundles", "coach", "banma_")); }, "--streaming", server.Streaming);
            string[] shows = Player.Shows(output);
            // Matches a line that is only indentation followed by banma, that is, a banma model
            // anywhere in the tree; ImageTarget_banma does not match.
            var model = new System.Text.RegularExpressions.Regex("^ *banma", System.Text.RegularExpressions.RegexOptions.Multiline);
            Assert.DoesNotContain("Exception", output);
            Assert.DoesNotMatch(model, shows[2]);
            Assert.Contains("    CallModelButton\n", shows[2]);
            Assert.DoesNotMatch(model, shows[3]);
            // The last show checks that a different card still loads normally after the failed
            // attempts.
            Assert.Contains("ImageTarget_laohu\n  Effect_OnFound(Clone)\n  laohu turned (0.00, 180.00, 0.00)\n", shows[4]);
        }
    }

    public class LeaveArTest
    {
        [Fact]
        public void The_quit_button_goes_back_to_HomeView_with_its_music_and_the_unlocks_stay_for_the_next_entry()
        {
            // After leaving AR, Play is pressed again and no download prompt is expected. The
            // collection should show laohu in colour and banma greyed out.
            string[] shows = Ar.Run("track laohu; lose laohu; click QuiteButtonImage; wait 1; show; click PlayBtn; wait 2; show", out string data);
            Assert.Contains("GlobalObject [playing Home]", shows[1]);
            Assert.Contains("\nUIRoot\n  HomeView(Clone)\n", shows[1]);
            Assert.DoesNotContain("ARUIView", shows[1]);
            Assert.Contains("      GridContent\n        Atlas(Clone)\n          Picture <laohu>\n        Atlas(Clone)\n          Picture <banma> RGBA(0.392", shows[2]);
            // Only laohu was found in this run, so it is the only name appended.
            Assert.Equal("[\"qq1234h\",\"laohu\"]", Ar.Unlocked(data));
        }
    }

    public class DemoTest
    {
        [Fact]
        public void The_demo_shows_only_the_tiger_from_the_app_itself_and_goes_back_to_LoginViews_demo_page()
        {
            using var server = new ServerProcess();
            string data = Player.NewFolder();
            // Starts from an empty data folder and enters AR through the login view's demo button.
            // Only laohu is expected to appear, banma gets the no-permission hint, and gou, which
            // is absent from the config, is only logged as unknown.
            string[] shows = Player.Run(data, "wait 6; click DemoBtn; wait 1.5; track laohu; show; track banma; show; track gou; lose gou; lose banma; lose laohu; wait 2.5; click QuiteButtonImage; wait 1; show",
                "--streaming", server.Streaming).Split("> show");
            Assert.Contains("Canvas\n  shiwanlaohu\n  ARUI(Clone)\n", shows[1]);
            Assert.Contains("ImageTarget_laohu\n  Effect_OnFound(Clone)\n  laohu turned (0.00, 180.00, 0.00)\n", shows[1]);
            Assert.Contains("ARRoot [playing laohu_0]\n", shows[1]);
            Assert.Contains("    ShiWanNoPermissions\n", shows[2]);
            Assert.DoesNotContain("  banma", shows[2]);
            Assert.Contains("card gou in view: ImageTarget_gou UNKNOWN", shows[2]);
            Assert.Contains("GlobalObject [playing Home]", shows[3]);
            Assert.Contains("\nUIRoot\n  LoginView(Clone)\n    Version \"版本号V1.0\"\n    Demo\n      DemoBtn\n", shows[3]);
            // The demo uses the Test skin's clone, whose list keeps laohu alone; the cards found
            // in the demo are not appended to it.
            Assert.Equal("[\"laohu\"]", File.ReadAllText(Path.Combine(data, "DefaultARConfigClone_Test", "PermissionListName.json")));
        }
    }

    public class TrialRuleTest
    {
        [Fact]
        public void In_the_demo_only_the_tiger_can_be_summoned_another_card_gets_the_trial_hint()
        {
            using var server = new ServerProcess();
            // In the demo, a word for a card other than the tiger is expected to give the trial
            // hint and leave ARCamera empty, while the tiger's word brings its model before the
            // camera.
            string[] shows = Player.Run(Player.NewFolder(), "wait 6; click DemoBtn; wait 1.5; click CallModelsBtn; click CallModelButton; say 飞机; show; wait 1.6; say 老虎; show",
                "--streaming", server.Streaming).Split("> show");
            Assert.Contains("    ShiWanNoPermissions\n", shows[1]);
            Assert.Contains("ARCamera\nCanvas\n", shows[1]);
            Assert.Contains("ARCamera\n  laohu turned (0.00, 220.00, 0.00)\n", shows[2]);
        }
    }

    [Collection("engine")]
    public class PermissionWriteTest
    {
        [Fact]
        public void The_unlocked_cards_are_written_to_the_skins_clone_and_the_demo_writes_nothing()
        {
            // Runs in-process with the Coach skin. ARViewContr is disabled, so only the direct
            // WritePermissions calls touch the file.
            InProcess.Start();
            InProcess.Skin("coach");
            InProcess.Build("ARCamera : Camera").AddComponent<DownARConfig>().enabled = false;
            var config = new GameObject("ARConfig").AddComponent<LoadARConfig>();
            var view = new GameObject("ARUIView").AddComponent<ARViewContr>();
            view.enabled = false;
            Engine.Frame(Host.FrameTime);
            string file = Path.Combine(Application.persistentDataPath, "DefaultARConfigClone_Coach", "PermissionListName.json");
            // The clone folder is created first so the file has a place to be written.
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            config.GetPermissionsName.AddRange(new[] { "qq1234h", "laohu" });
            view.WritePermissions();
            Assert.Equal("[\"qq1234h\",\"laohu\"]", File.ReadAllText(file));
            // With bDemo set, the call is expected to leave the file unchanged, so banma never
            // appears in it. The flag is reset afterwards so later tests in the collection start
            // from a normal run.
            ViewMgr.Instance.bDemo = true;
            config.GetPermissionsName.Add("banma");
            view.WritePermissions();
            ViewMgr.Instance.bDemo = false;
            Assert.Equal("[\"qq1234h\",\"laohu\"]", File.ReadAllText(file));
        }
    }

    public class SummonTest
    {
        [Fact]
        public void A_spoken_unlocked_card_comes_before_the_camera_and_each_failure_has_its_hint()
        {
            // One script runs every summon outcome in turn, with 1.6 seconds between attempts: an
            // unlocked word, a locked card's word, an unknown word, silence, no network, and
            // finally leaving summon mode.
            string[] shows = Ar.Run("track laohu; lose laohu; click CallModelsBtn; click CallModelButton; say 老虎; show; click CallModelButton; say 飞机; show; wait 1.6; say 哈哈; show; wait 1.6; say; show; wait 1.6; net none; click CallModelButton; show; wait 1.6; net wifi; click QuiteCallModel; show", out _);
            Assert.Contains("    QuiteCallModel\n    CallModelButton\n", shows[1]);
            Assert.Contains("ARCamera\n  laohu turned (0.00, 220.00, 0.00)\n    Effect_OnLost(Clone)\n", shows[1]);
            Assert.Contains("    NoPermissions\n", shows[2]);
            // The "heard" log of the next attempt shows up in part 2, because each part runs until
            // the next show.
            Assert.Contains("heard \"哈哈\", sent to ARUIView(Clone).InstanceModel", shows[2]);
            Assert.Contains("    yuyinshibieshibai\n", shows[3]);
            Assert.Contains("    NoSpeakCallModel\n", shows[4]);
            Assert.Contains("    NetWorkHint\n", shows[5]);
            Assert.Contains("    QuiteButtonImage\n", shows[6]);
            Assert.DoesNotContain("QuiteCallModel", shows[6]);
            Assert.Contains("Canvas\n  shiwanlaohu\n", shows[6]);
        }
    }

    public class ModelControlsTest
    {
        [Fact]
        public void The_language_button_cycles_the_voices_and_mute_and_the_nursery_rhyme_play_as_asked()
        {
            // Each LanguageBtn click moves the voice one step, from clip 1 to 2 and back to 0, and
            // the button's label follows. Mute keeps the clip but marks it as muted, and the rhyme
            // button switches to clip 4.
            string[] shows = Ar.Run("track laohu; click LanguageBtn; show; click LanguageBtn; show; click LanguageBtn; show; click MuteButton; show; click RhymeBtn; show", out _);
            Assert.Contains("      LanguageBtn\n        chinese\n", shows[1]);
            Assert.Contains("ARRoot [playing laohu_1]\n", shows[1]);
            Assert.Contains("      LanguageBtn\n        english\n", shows[2]);
            Assert.Contains("ARRoot [playing laohu_2]\n", shows[2]);
            Assert.Contains("      LanguageBtn\n        english_chinese\n", shows[3]);
            Assert.Contains("ARRoot [playing laohu_0]\n", shows[3]);
            Assert.Contains("        MuteButton_Off\n", shows[4]);
            Assert.Contains("ARRoot [playing laohu_0] [muted]\n", shows[4]);
            Assert.Contains("ARRoot [playing laohu_4] [muted]\n", shows[5]);
        }
    }

    public class ScreenshotTest
    {
        [Fact]
        public void A_screenshot_goes_into_the_gallery_album_with_a_short_hint()
        {
            // The hint is checked 0.1 seconds after the click and again 1.2 seconds later, when it
            // should be gone. Exactly one KY_*.jpg file is expected in the album folder.
            string[] shows = Ar.Run("click ScreenshotBtn; wait 0.1; show; wait 1.2; show", out string data);
            Assert.Contains("    TiShi\n      TiShiText \"照片保存到系统相册啦！\"\n", shows[1]);
            Assert.DoesNotContain("TiShi", shows[2]);
            Assert.Single(Directory.GetFiles(Path.Combine(data, "Gallery", "TalvoLixMyScreenshots"), "KY_*.jpg"));
        }
    }

    public class CollectionTest
    {
        [Fact]
        public void The_head_button_opens_the_collection_with_locked_cards_grey_and_a_new_card_turns_to_colour()
        {
            string[] shows = Ar.Run("show; click Atlas_Head_Button; track laohu; show", out _);
            Assert.Contains("    Atlas_Head <coach_Atlas>\n      Atlas_Head_Button\n    Scroll (transparent)\n      GridContent\n        Atlas(Clone)\n          Picture <banma> RGBA(0.392, 0.392, 0.392, 1.000)\n", shows[1]);
            // Split yields one more piece than there are matches, so 51 pieces mean 50 pictures in
            // the collection.
            Assert.Equal(50, shows[1].Split("Picture <").Length - 1);
            // After laohu is found, the grid is expected to list laohu first in colour and keep
            // the other cards grey.
            Assert.Contains("    Scroll\n      GridContent\n        Atlas(Clone)\n          Picture <laohu>\n        Atlas(Clone)\n          Picture <daxiang> RGBA(0.392", shows[2]);
            Assert.Contains("Picture <banma> RGBA(0.392", shows[2]);
        }
    }

    public class CameraTest
    {
        [Fact]
        public void The_camera_turns_front_and_back_a_double_tap_focuses_and_the_side_panel_slides_out_and_back()
        {
            // Part 0 holds everything before the first show, so the camera direction and focus
            // logs are checked there. The panel arrow is checked turned after the first PanelBtn
            // click and back after the second.
            string[] shows = Ar.Run("click CameraDirectionBtn; click CameraDirectionBtn; tap2; wait 1.2; click PanelBtn; show; click PanelBtn; show", out _);
            Assert.Contains("CameraDevice CAMERA_FRONT\nclicked CameraDirectionBtn\n> click CameraDirectionBtn\nCameraDevice CAMERA_BACK\n", shows[0]);
            Assert.Contains("CameraDevice focus FOCUS_MODE_TRIGGERAUTO\ndouble tap\nCameraDevice focus FOCUS_MODE_CONTINUOUSAUTO\n", shows[0]);
            Assert.Contains("      PanelBtn\n        arrowsImg turned (0.00, 180.00, 0.00)\n", shows[1]);
            Assert.Contains("      PanelBtn\n        arrowsImg\n", shows[2]);
        }
    }
}
