/*
 * Opens screens in-process against a test server and drives them with Host commands and show
 * dumps. Open shows a view by name, pumps half a second, sets reachability to LAN and returns the
 * dump. The tests cover the photo album, the entrance views and the disclaimer, and the activation
 * view with its movie player and AR entry. CaptureLog swaps Debug.Sink for the length of one
 * action to collect what that action logs.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    [Collection("engine")]
    public class HiddenScreenTests
    {
        static string Open(string view)
        {
            ViewMgr.Instance.ShowView(view);
            InProcess.Pump(0.5f);
            // Reachability is set after the pump, so it applies to the commands that follow rather
            // than to the view's opening.
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            return Host.Execute("show");
        }

        [Fact]
        public void The_photo_album_shows_the_AR_screenshots_pages_through_them_shares_one_for_points_and_deletes_one()
        {
            // The seeded state holds one wechat account with token tok, which matches the token
            // and login type set on the user data below.
            using var server = new ServerProcess("--state", Logins.State("{\"Accounts\":[{\"Id\":\"10000\",\"LoginType\":\"wechat\",\"OpenId\":\"o1\",\"Token\":\"tok\"}]}"));
            InProcess.Views(server);
            AppDataMgr.Instance.UserData.token = "tok";
            AppDataMgr.Instance.UserData.loginType = "wechat";
            string album = Ane.getPhotoDirPath("TalvoLixMyScreenshots");
            // The album is emptied first, so exactly the two screenshots saved next are listed.
            foreach (string f in Directory.GetFiles(album)) File.Delete(f);
            ScreenshotManager.SaveScreenshot("KY", "TalvoLixMyScreenshots", "jpg");
            ScreenshotManager.SaveScreenshot("KY", "TalvoLixMyScreenshots", "jpg");
            string[] pictures = Directory.GetFiles(album);

            string shown = Open("PhotoAlbumView");
            Assert.Contains("        GridContent\n          Main_1 <>\n          Main_2 <>\n", shown);
            Assert.DoesNotContain("backgroundno", shown);
            Host.Execute("click Main_1");
            // Clicking the first picture opens it at index 0, and Down moves to index 1.
            Assert.Equal(0, fanye.GetInstance.GetCurrentIndex);
            Host.Execute("click Down");
            Assert.Equal(1, fanye.GetInstance.GetCurrentIndex);
            Host.Execute("click share");
            InProcess.Pump(1);
            Assert.Contains("Content \"分享成功啦！获得了10积分~ 一天可以分享2次哦。去关注佧奇 微信公众号兑换礼品吧！\"", Host.Execute("show"));
            Host.Execute("click SureBtn");
            Host.Execute("click delete");
            Assert.Contains("Content \"真的不要这些照片了吗？\"", Host.Execute("show"));
            Host.Execute("click SureBtn");
            // After the delete, only the first file in the earlier listing is expected to remain.
            Assert.Equal(new[] { pictures[0] }, Directory.GetFiles(album));
            Assert.DoesNotContain("Main_2", Host.Execute("show"));
            Host.Execute("click tuichu");
            InProcess.Pump(0.2f);
            string home = Host.Execute("show");
            Assert.Contains("  HomeView(Clone)\n", home);
            Assert.DoesNotContain("PhotoAlbumView", home);
        }

        [Fact]
        public void The_entrance_views_lead_where_their_buttons_say_and_the_disclaimer_closes_itself()
        {
            using var server = new ServerProcess();
            InProcess.Views(server);
            Open("PhotosVideosView");
            Host.Execute("click Videos/EntranceBtn");
            Assert.Contains("  PhotosVideosView(Clone)\n", Host.Execute("show"));
            Host.Execute("click Photos/EntranceBtn");
            string album = Host.Execute("show");
            Assert.Contains("  PhotoAlbumView(Clone)\n", album);
            Assert.DoesNotContain("PhotosVideosView", album);
            Open("PhotosView");
            Host.Execute("click PhotosView(Clone)/BackBtn");
            Assert.Contains("  PhotosVideosView(Clone)\n", Host.Execute("show"));
            foreach (var (button, view) in new[] { ("StoryBtn", "StorysView"), ("RhymesBtn", "RhymesView"), ("BackBtn", "HomeView") })
            {
                Open("StorysEntranceView");
                // BackBtn sits directly under the view, while the other two buttons sit under BG.
                Host.Execute("click StorysEntranceView(Clone)/" + (button == "BackBtn" ? "" : "BG/") + button);
                string shown = Host.Execute("show");
                Assert.Contains("  " + view + "(Clone)\n", shown);
                Assert.DoesNotContain("StorysEntranceView", shown);
            }
            Open("DisclaimerView");
            Host.Execute("click DisclaimerView(Clone)/CloseBtn");
            Assert.DoesNotContain("DisclaimerView", Host.Execute("show"));
        }

        [Fact]
        public void ActivationView_loads_the_test_bundle_plays_the_movie_takes_a_key_and_enters_AR()
        {
            using var server = new ServerProcess();
            InProcess.Views(server);
            Open("ActivationView");
            Host.Execute("click FreeTrialBtn");
            Host.Execute("click LoadABTestBtn");
            InProcess.Pump(0.5f);
            Assert.Contains("\nmonster(Clone)\n", Host.Execute("show"));

            Host.Execute("click InputKeyBtn");
            Host.Execute("type KeyInput ABC-123");
            // The confirm button is expected to log that it received the key.
            Assert.Contains("input key received", CaptureLog(() => Host.Execute("click InputKeyView(Clone)/SureBtn")));

            Host.Execute("click PlayMovieBtn");
            InProcess.Pump(2.2f);
            var player = Object.FindObjectOfType<MediaPlayerCtrl>();
            Assert.Equal(MediaPlayerCtrl.MEDIAPLAYER_STATE.PLAYING, player.GetCurrentState());
            Host.Execute("slide ProgressBar 0.05");
            // Sliding the bar to 0.05 is expected to put the seek position between 500 and 600.
            Assert.InRange(player.GetSeekPosition(), 500, 600);
            Host.Execute("click PlayBtn");
            InProcess.Pump(0.5f);
            Assert.Equal(MediaPlayerCtrl.MEDIAPLAYER_STATE.PAUSED, player.GetCurrentState());
            Assert.Contains("BarText \"0:0:9\"", Host.Execute("show"));
            Host.Execute("click PlayBtn");
            Assert.Equal(MediaPlayerCtrl.MEDIAPLAYER_STATE.PLAYING, player.GetCurrentState());
            Host.Execute("click PlayMediaView(Clone)/BackBtn");
            Assert.Contains("  ActivationView(Clone)\n", Host.Execute("show"));

            Host.Execute("click ARBtn");
            // ARBtn is expected to switch to the AR scene at once, with no frame pumped.
            Assert.Equal("AR", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        }

        static string CaptureLog(System.Action act)
        {
            var log = new System.Text.StringBuilder();
            var sink = Debug.Sink;
            Debug.Sink = line => log.AppendLine(line);
            // The finally block restores the previous sink even if the action throws, so later
            // tests keep their logging.
            try { act(); } finally { Debug.Sink = sink; }
            return log.ToString();
        }
    }
}
