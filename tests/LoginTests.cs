/*
 * End-to-end login tests: each starts a ServerProcess, runs the Player as its own process on a ";
 * "-separated script built from the Logins strings, and checks the output and the files left in
 * the data folder. Output is split on "> show", so part n runs from the n-th show up to the next
 * one and includes the output of the commands in between. Some tests restart the server from an
 * onLine callback when a chosen line appears, so the server changes at a fixed point of the
 * script.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Tests
{
    static class Logins
    {
        /// <summary>
        /// Waits for start-up, then opens the login page and picks guest; the last wait gives the
        /// login answer time to arrive before any appended command.
        /// </summary>
        public const string GuestLogin = "wait 4; click Demo/LoginBtn; click Login/GuestBtn; wait 1.5";
        /// <summary>A first WeChat login behind the check, the skin's screens downloaded: HomeView.</summary>
        public const string WeChatLogin = "wait 4; click Demo/LoginBtn; click Login/WeChatBtn; wait 1.5; click SureBtn; wait 2.5";
        public const string Unlocked = "{\"activeSkins\":[5]}";
        /// <summary>
        /// One visitor account tied to this machine's name, with 35 points and head image 3 under
        /// skin 5, the values later expected on HomeView.
        /// </summary>
        public static readonly string Seeded = "{\"Accounts\":[{\"Id\":\"10000\",\"LoginType\":\"visitors\",\"Unique\":\"" + Environment.MachineName
            + "\",\"Points\":{\"5\":35},\"Headimgs\":{\"5\":\"3\"}}]}";

        /// <summary>
        /// Writes the JSON into a fresh temporary folder and returns the file's path for "--state",
        /// so no two servers share a state file.
        /// </summary>
        public static string State(string json)
        {
            string file = Path.Combine(Player.NewFolder(), "state.json");
            File.WriteAllText(file, json);
            return file;
        }
    }

    public class GuestLoginTest
    {
        [Fact]
        public void A_guest_behind_the_activation_check_reaches_HomeView_with_the_skins_points_and_avatar()
        {
            using var server = new ServerProcess("--state", Logins.State(Logins.Seeded));
            string output = Player.Run(Player.WithUserData("{\"activeSkins\":[5]}"),
                Logins.GuestLogin + "; show; click SureBtn; wait 1; show; wait 1; show", "--streaming", server.Streaming);
            string[] shows = output.Split("> show");
            Assert.Contains("恭喜！你获得佧奇系列的使用授权啦！", shows[1]);
            // The success text may land in the second or the third show, so both are searched.
            Assert.Contains("Text \"登录成功啦！\"", shows[2] + shows[3]);
            Assert.Contains("  HomeView(Clone)\n    Head\n      IDText \"\"\n      ScoreBG\n        Text \"35\"\n      HeadBtn\n        Photo <head_3>\n", shows[3]);
        }
    }

    public class ActivationTest
    {
        [Fact]
        public void Without_an_unlocked_skin_the_scanned_serial_is_refused_and_nothing_is_unlocked()
        {
            using var server = new ServerProcess();
            string data = Player.NewFolder();
            // No stored user data here, so the activation check is not passed.
            string output = Player.Run(data, Logins.GuestLogin + "; show; click SureBtn; scan 6901234567892; wait 1; show", "--streaming", server.Streaming);
            string[] shows = output.Split("> show");
            Assert.Contains("还未激活，试一试扫描条形码激活应用？", shows[1]);
            Assert.Contains("Content \"条形码已经被扫描过啦，不能重复使用哦\"", shows[2]);
            Assert.DoesNotContain("HomeView", output);
            // The refused scan must leave no active skin in the stored UserData.ky.
            Assert.DoesNotContain("activeSkins\":[", File.ReadAllText(Path.Combine(data, "appdata", "UserData.ky")));
        }
    }

    public class SkinDownloadTest
    {
        [Fact]
        public void The_skins_screens_are_downloaded_once_stored_with_their_version_and_used_offline()
        {
            using var server = new ServerProcess();
            string data = Player.WithUserData("{\"activeSkins\":[5]}");
            Player.Run(data, Logins.GuestLogin + "; click SureBtn; wait 2", "--streaming", server.Streaming);
            Assert.True(File.Exists(Path.Combine(data, "AssetBundles", "coach", "coach")));
            Assert.True(File.Exists(Path.Combine(data, "AssetBundles", "coach", "AssetBundles")));
            Assert.Contains("\"5\":\"2.0\"", File.ReadAllText(Path.Combine(data, "appdata", "AppSettings.ky")));

            // Same data folder with the network off from the start: the stored bundle alone brings
            // the guest to HomeView.
            string offline = Player.Run(data, "net none; wait 4; click Login/GuestBtn; wait 1; show", "--streaming", server.Streaming);
            Assert.Contains("  HomeView(Clone)\n", offline.Split("> show")[1]);

            // A new folder without the bundle, offline, gets the network tip instead.
            string fresh = Player.Run(Player.WithUserData("{\"activeSkins\":[5],\"bGuest\":true}"), "net none; " + Logins.GuestLogin + "; show", "--streaming", server.Streaming);
            Assert.Contains("Content \"资源需要更新，请打开网络后再试\"", fresh.Split("> show")[1]);
            Assert.DoesNotContain("HomeView", fresh);
        }
    }

    public class AppUpdateTest
    {
        [Fact]
        public void Homes_update_button_tells_the_app_is_current_or_offers_the_update()
        {
            using var server = new ServerProcess();
            // When the "net none" echo is read the server restarts offering app 9.0, so the
            // offline click fails and the click after "net wifi" offers the update; the last
            // show's part also holds the output of the final SureBtn, hence the OpenURL and Quit
            // lines.
            string output = Player.Run(Player.WithUserData("{\"activeSkins\":[5]}"),
                Logins.GuestLogin + "; click SureBtn; wait 2.5; click UpdateBtn; wait 0.5; show; wait 2; net none; wait 3; click UpdateBtn; show; click SureBtn; net wifi; click UpdateBtn; wait 0.5; show; click SureBtn",
                line => { if (line == "> net none") server.Restart("--app-version", "9.0"); }, "--streaming", server.Streaming);
            string[] shows = output.Split("> show");
            Assert.Contains("Text \"已经是最新版本啦O(∩_∩)O\"", shows[1]);
            Assert.Contains("Content \"唉~获取更新信息失败，快快检查一下你的网络吧~\"", shows[2]);
            Assert.Contains("Content \"报告~有新的版本！更新下载吧，新版本好像更好玩哦！\"", shows[3]);
            Assert.Contains("Application.OpenURL http://127.0.0.1:" + server.HttpPort + "/app/9.0\nApplication.Quit", shows[3]);
        }

        [Fact]
        public void An_optional_update_lets_the_guest_login_go_on_to_HomeView_with_its_points()
        {
            using var server = new ServerProcess("--state", Logins.State(Logins.Seeded), "--app-version", "2.0");
            string output = Player.Run(Player.WithUserData("{\"activeSkins\":[5]}"), Logins.GuestLogin + "; click SureBtn; wait 1; show", "--streaming", server.Streaming);
            Assert.Contains("Text \"登录成功啦！\"", output.Split("> show")[1]);
            Assert.Contains("  HomeView(Clone)\n    Head\n      IDText \"\"\n      ScoreBG\n        Text \"35\"\n", output.Split("> show")[1]);
        }
    }

    public class ExpiredTokenTest
    {
        [Fact]
        public void A_request_with_a_token_the_server_no_longer_knows_asks_to_log_in_again()
        {
            using var server = new ServerProcess();
            // The restart on the congratulation Content line gives the server fresh state, so the
            // next request carries a token it no longer knows.
            string output = Player.Run(Player.WithUserData("{\"activeSkins\":[5]}"), Logins.GuestLogin + "; show; wait 3; click SureBtn; wait 2; show; click SureBtn; show",
                line => { if (line.StartsWith("      Content \"恭喜")) server.Restart(); }, "--streaming", server.Streaming);
            string[] shows = output.Split("> show");
            Assert.Contains("Content \"登录信息失效，请重新登录哦！O(∩_∩)O\"", shows[2]);
            Assert.Contains("  LoginView(Clone)\n", shows[3]);
            Assert.DoesNotContain("登录信息失效", shows[3]);
        }
    }
}
