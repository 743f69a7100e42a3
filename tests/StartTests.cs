/*
 * Starts the player process fresh and checks what happens up to login. The tests cover copying
 * startup files from the streaming folder, a missing startup file, a server that reports it is
 * closed, and the back-key quit prompt. The last test passes net none and starts no server.
 */
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void A_first_start_plays_the_intro_copies_the_startup_files_and_shows_LoginView()
        {
            using var server = new ServerProcess();
            string data = Player.NewFolder();
            // Passing --version 2.3 should show up on LoginView as 版本号V2.3.
            string output = Player.Run(data, "wait 5; show", "--streaming", server.Streaming, "--version", "2.3");
            Assert.Contains("  LoginView(Clone)\n    Version \"版本号V2.3\"\n    Demo\n", output);
            // Only the text from the show command onward is checked for AuditView.
            Assert.DoesNotContain("AuditView", output.Substring(output.IndexOf("> show")));
            foreach (string file in new[] { "config/config.txt", "data/dictionary.txt", "data/uiwindow.txt" })
                Assert.Equal(File.ReadAllText(Path.Combine(server.Streaming, file)), File.ReadAllText(Path.Combine(data, file)));
            // The engine log is written to cache/galsaro.log inside the data folder.
            Assert.Contains("EngineSystem    init  end", File.ReadAllText(Path.Combine(data, "cache", "galsaro.log")));
        }

        [Fact]
        public void A_startup_file_that_cannot_be_read_is_not_copied_as_empty_and_the_start_waits()
        {
            using var server = new ServerProcess();
            // Removing uiwindow.txt from the server's streaming folder leaves one startup file
            // that cannot be read.
            File.Delete(Path.Combine(server.Streaming, "data", "uiwindow.txt"));
            string data = Player.NewFolder();
            string output = Player.Run(data, "wait 5; show", "--streaming", server.Streaming);
            Assert.Contains("Cannot open file", output);
            Assert.False(File.Exists(Path.Combine(data, "data", "uiwindow.txt")));
            Assert.DoesNotContain("LoginView", output);
        }

        [Fact]
        public void A_closed_server_shows_its_message_and_OK_quits()
        {
            using var server = new ServerProcess("--closed", "服务器维护中");
            string output = Player.Run(Player.NewFolder(), "wait 5; show; click SureBtn", "--streaming", server.Streaming);
            Assert.Matches(new Regex("TipAndCallView\\(Clone\\)\n    BG\n      Content \"服务器维护中\"\n      SureBtn\n"), output);
            Assert.DoesNotContain("LoginView", output);
            // The quit call is logged before the click's own result line.
            Assert.Contains("> click SureBtn\nApplication.Quit\nclicked SureBtn", output);
        }

        [Fact]
        public void The_back_key_asks_before_quitting_and_asks_again_after_close()
        {
            string output = Player.Run(Player.NewFolder(), "net none; wait 5; key Escape; show; click CloseBtn; show; key Escape; click SureBtn");
            // shows[1] runs from the first show to the second, and shows[2] runs from the second
            // show to the end.
            string[] shows = output.Split("> show");
            Assert.Contains("LoginView(Clone)", shows[1]);
            Assert.Contains("Content \"真的要退出程序，不和我玩了吗？\"", shows[1]);
            // Between the second show and the second back key, the prompt stays closed and nothing
            // quits. Only the later Escape and SureBtn lead to Application.Quit.
            Assert.DoesNotContain("真的要退出程序", shows[2].Substring(0, shows[2].IndexOf("> key Escape")));
            Assert.DoesNotContain("Application.Quit", shows[2].Substring(0, shows[2].IndexOf("> click SureBtn")));
            Assert.Contains("Application.Quit", shows[2].Substring(shows[2].IndexOf("> key Escape")));
        }
    }
}
