/*
 * End-to-end tests of login, logout, profile editing, sharing, points transfer and the info views.
 * Each test starts a server process and runs the app in the Player on a user-data folder, with a
 * script of commands against the server's streaming folder. It then checks the text printed by
 * each show. When the output is split at "> show", the text after the first show is at index 1,
 * the text after the second at index 2, and so on. Expected hierarchy lines are matched with their
 * indentation, so the leading spaces fix each node's depth.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    public class WeChatLoginTest
    {
        [Fact]
        public void A_WeChat_login_brings_the_WeChat_user_and_the_next_start_goes_straight_home()
        {
            using var server = new ServerProcess();
            string data = Player.WithUserData(Logins.Unlocked);
            // Logs in through WeChat, then opens the user view through HeadBtn. The name, the ID
            // and the three buttons are checked in that view's indented hierarchy.
            string first = Player.Run(data, Logins.WeChatLogin + "; click HeadBtn; wait 0.5; show", "--streaming", server.Streaming);
            Assert.Contains("        NameBG\n          NameText \"微信用户1\"\n", first);
            Assert.Contains("        IDBG\n          IDText \"10000\"\n", first);
            Assert.Contains("        ShareBtn\n        GetScoreBtn\n        LogoutBtn\n", first);
            // This second run uses the same data folder and makes no clicks. What the first run
            // stored must be enough to land on HomeView within five seconds, with no LoginView
            // anywhere in the output.
            string again = Player.Run(data, "wait 5; show", "--streaming", server.Streaming);
            Assert.Contains("  HomeView(Clone)\n", again);
            Assert.DoesNotContain("LoginView", again);
        }

        [Fact]
        public void Stale_WeChat_tokens_are_answered_with_errcodes_and_replaced_by_a_new_authorisation()
        {
            using var server = new ServerProcess();
            // Seeds stale access and refresh tokens. After the login, the quoted "old" that a kept
            // token value would show must be gone from the stored UserData.ky.
            string data = Player.WithUserData("{\"activeSkins\":[5],\"wx_access_token\":\"old\",\"wx_refresh_token\":\"old\",\"wx_openid\":\"o1\"}");
            string output = Player.Run(data, Logins.WeChatLogin + "; show", "--streaming", server.Streaming);
            Assert.Contains("  HomeView(Clone)\n", output);
            string stored = File.ReadAllText(Path.Combine(data, "appdata", "UserData.ky"));
            Assert.DoesNotContain("\"old\"", stored);
            Assert.Contains("\"loginType\":\"wechat\"", stored);
        }

        [Fact]
        public void A_WeChat_API_that_keeps_refusing_gets_its_tip_once_and_no_new_authorisation()
        {
            using var server = new ServerProcess();
            // connects counts the requests that reach the fake WeChat API at /sns/connect.
            int port = ServerProcess.FreePort(), connects = 0;
            using var api = new HttpListener();
            api.Prefixes.Add("http://127.0.0.1:" + port + "/");
            api.Start();
            Task.Run(() =>
            {
                for (HttpListenerContext c; api.IsListening && (c = api.GetContext()) != null; c.Response.Close())
                {
                    // The increment sits after && so it runs only for /sns/connect. Its result is
                    // always above zero here, so connect just equals the path test. That path
                    // answers with a code, and every other path answers with errcode 40013.
                    bool connect = c.Request.Url.AbsolutePath == "/sns/connect" && Interlocked.Increment(ref connects) > 0;
                    c.Response.OutputStream.Write(Encoding.UTF8.GetBytes(connect ? "code1" : "{\"errcode\":40013,\"errmsg\":\"invalid appid\"}"));
                }
            });
            string config = Path.Combine(server.Streaming, "config", "config.txt");
            // Points every address in the config that used the server's HTTP port at the listener
            // instead, so those requests meet the refusing API.
            File.WriteAllText(config, File.ReadAllText(config).Replace("http://127.0.0.1:" + server.HttpPort, "http://127.0.0.1:" + port));
            string output = Player.Run(Player.WithUserData(Logins.Unlocked), "wait 4; click Demo/LoginBtn; click Login/WeChatBtn; wait 1.5; show", "--streaming", server.Streaming);
            // The refusal tip must be shown exactly once, and only one authorisation request may
            // reach /sns/connect.
            Assert.Single(Regex.Matches(Player.Shows(output)[1], "Text \"\\[微信错误\\]40013:invalid appid\""));
            Assert.Equal(1, connects);
        }
    }

    public class LogoutTest
    {
        [Fact]
        public void Logout_and_Homes_back_button_lead_to_LoginView_and_the_session_is_gone()
        {
            using var server = new ServerProcess();
            string data = Player.WithUserData(Logins.Unlocked);
            // The script has four shows. The first holds the back button's confirm question. The
            // second holds LoginView after confirming. The third holds LoginView again after
            // logging in and out. The fourth, with the network off, holds the tip that there is no
            // WeChat login record.
            string output = Player.Run(data, Logins.WeChatLogin + "; click BackBtn; show; click SureBtn; show; click Login/WeChatBtn; wait 2; click HeadBtn; wait 0.5; click LogoutBtn; click SureBtn; show; net none; click Login/WeChatBtn; show",
                "--streaming", server.Streaming);
            string[] shows = output.Split("> show");
            Assert.Contains("Content \"要返回登录界面吗？\"", shows[1]);
            Assert.Contains("  LoginView(Clone)\n", shows[2]);
            Assert.Contains("  LoginView(Clone)\n", shows[3]);
            Assert.DoesNotContain("UserView", shows[3]);
            Assert.Contains("Text \"没有微信登入记录，打开网络再试一下吧O(∩_∩)O\"", shows[4]);
            // Logout must also clear the stored openid in UserData.ky.
            Assert.Contains("\"wx_openid\":\"\"", File.ReadAllText(Path.Combine(data, "appdata", "UserData.ky")));
        }
    }

    public class EditProfileTest
    {
        [Fact]
        public void A_new_nickname_and_avatar_show_on_UserView_and_an_empty_name_keeps_the_old_one()
        {
            using var server = new ServerProcess();
            // The first round opens the edit view from HeadMask, types a nickname, picks
            // Head(Clone) and confirms. The second round confirms without typing, so the name must
            // stay 小明.
            string output = Player.Run(Player.WithUserData(Logins.Unlocked), Logins.WeChatLogin
                + "; click HeadBtn; wait 0.5; click HeadMask; type NickName/InputField 小明; click Head(Clone); click SureBtn; wait 1; show; click HeadMask; click SureBtn; wait 1; show",
                "--streaming", server.Streaming);
            string[] shows = output.Split("> show");
            Assert.Contains("Text \"修改成功啦O(∩_∩)O\"", shows[1]);
            // After the first save the user view shows the head_6 avatar and the new name, and the
            // edit view must be closed.
            Assert.Contains("        HeadMask\n          RawImage <head_6>\n        NameBG\n          NameText \"小明\"\n", shows[1]);
            Assert.DoesNotContain("ModifyUserDataView", shows[1]);
            Assert.Contains("NameText \"小明\"", shows[2]);
            Assert.Contains("Photo <head_6>", shows[2]);
        }

        [Fact]
        public void A_guest_whose_skin_has_no_avatar_yet_chooses_one()
        {
            // Turns each quoted "3" in the seeded state into an empty string, leaving the guest's
            // skin without an avatar. The empty value must not end in a FormatException.
            using var server = new ServerProcess("--state", Logins.State(Logins.Seeded.Replace("\"3\"", "\"\"")));
            string output = Player.Run(Player.WithUserData(Logins.Unlocked), Logins.GuestLogin
                + "; click SureBtn; wait 2.5; click HeadBtn; wait 0.5; click HeadMask; click Head(Clone); click SureBtn; wait 1; show", "--streaming", server.Streaming);
            Assert.DoesNotContain("FormatException", output);
            Assert.Contains("Text \"修改成功啦O(∩_∩)O\"", output);
            Assert.Contains("Photo <head_6>", output);
        }
    }

    public class ShareTest
    {
        [Fact]
        public void A_share_earns_points_once_a_day()
        {
            using var server = new ServerProcess();
            // Two shares on the same login: the first earns 10 points, and the second is refused
            // with the once-a-day tip while the score stays at 10.
            string output = Player.Run(Player.WithUserData(Logins.Unlocked), Logins.WeChatLogin + "; click HeadBtn; wait 0.5; click ShareBtn; wait 1; show; click SureBtn; click ShareBtn; wait 0.5; show",
                "--streaming", server.Streaming);
            string[] shows = output.Split("> show");
            Assert.Contains("Content \"分享成功啦！获得了10个积分~一天可以分享1次哦！去关注佧奇微信公众号兑换礼品吧！\"", shows[1]);
            Assert.Contains("ScoreText \"10\"", shows[1]);
            Assert.Contains("Text \"今天你已经分享了很多了，明天再分享吧O(∩_∩)O\"", shows[2]);
            Assert.Contains("ScoreText \"10\"", shows[2]);
        }
    }

    public class TransferTest
    {
        [Fact]
        public void The_guests_points_move_to_the_WeChat_account_once()
        {
            using var server = new ServerProcess("--state", Logins.State(Logins.Seeded));
            // Two transfers: the first moves the seeded guest's 35 points to the WeChat account,
            // and the second finds none left while the score stays at 35.
            string output = Player.Run(Player.WithUserData(Logins.Unlocked), Logins.WeChatLogin
                + "; click HeadBtn; wait 0.5; click GetScoreBtn; click SureBtn; wait 1; show; click SureBtn; click GetScoreBtn; click SureBtn; wait 1; show",
                "--streaming", server.Streaming);
            string[] shows = output.Split("> show");
            Assert.Contains("Content \"本次游客积分共35分，已成功转入微信用户1的微信账号，请注意查收哦！关注佧奇公众号即可兑换积分礼品！\"", shows[1]);
            Assert.Contains("ScoreText \"35\"", shows[1]);
            Assert.Contains("Text \"啊~游客账号没有佧奇积分\"", shows[2]);
            Assert.Contains("ScoreText \"35\"", shows[2]);
        }
    }

    public class InfoViewsTest
    {
        [Fact]
        public void The_info_views_open_and_close()
        {
            using var server = new ServerProcess();
            // Opens four info views and shows them, clicks After and shows again, then closes each
            // view by its own close button and shows a third time.
            string output = Player.Run(Player.WithUserData(Logins.Unlocked), Logins.WeChatLogin
                + "; click HeadBtn; wait 0.5; click ScoreRuleBtn; click HelpBtn; click AfterBtn; click GetScoreBtn; click TipBtn; show; click After; show"
                + "; click ScoreRuleView(Clone)/CloseBtn; click HelpView(Clone)/CloseBtn; click AfterView(Clone)/BG/CloseBtn; click ScoreTransferTipsView(Clone)/CloseBtn; show",
                "--streaming", server.Streaming);
            string[] shows = output.Split("> show");
            // Each view must be open in the first show and gone entirely in the third.
            foreach (string view in new[] { "ScoreRuleView", "HelpView", "AfterView", "ScoreTransferTipsView" })
            {
                Assert.Contains("  " + view + "(Clone)\n", shows[1]);
                Assert.DoesNotContain(view, shows[3]);
            }
            Assert.Contains("      ContentBG\n        MoreContent\n", shows[1]);
            Assert.Contains("      ContentBG\n        AfterContent\n", shows[2]);
        }
    }
}
