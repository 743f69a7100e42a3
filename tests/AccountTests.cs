/*
 * Checks that refreshing the user data from a server process seeded with one account sets the
 * points and avatar of whichever skin is current. The engine runs in process. The framework is
 * initialised on the server's streaming folder, connected to the server's port, and ticked by hand
 * until the refresh callback fires.
 */
using System.Diagnostics;
using System.IO;
using Galsaro;
using Xunit;

namespace Tests
{
    [Collection("engine")]
    public class AccountTests
    {
        [Fact]
        public void RefreshUserData_brings_the_points_and_avatar_of_the_current_skin()
        {
            string state = Path.Combine(Player.NewFolder(), "state.json");
            File.WriteAllText(state, @"{""Accounts"":[{""Id"":""10000"",""LoginType"":""visitors"",""Unique"":""u1"",""Token"":""tok"",
                ""Points"":{""2"":35,""5"":7},""Headimgs"":{""2"":""3""}}]}");
            using var server = new ServerProcess("--state", state);
            InProcess.Start();
            InProcess.Skin("capable");
            Priravel.Priravel.Instance.Init(() => FrameworkSetup.Instance.SetStreamAssetsRootDir(server.Streaming));
            Priravel.NetSystem.Instance.Connect(1, "127.0.0.1", server.Port);
            AppDataMgr.Instance.UserData.token = "tok";
            bool done = false;
            AppDataMgr.Instance.RefreshUserData(() => done = true);
            for (var clock = Stopwatch.StartNew(); !done && clock.ElapsedMilliseconds < 10000; System.Threading.Thread.Sleep(20))
                Priravel.Priravel.Instance.Tick(0.02f);
            Assert.True(done);
            Assert.Equal((35, 3), (GlobalData.Instance.GetCurrentScore(), GlobalData.Instance.GetHeadIndex()));
            InProcess.Skin("coach");
            // No refresh runs after the switch, so 7 and -1 must come from the data already
            // fetched: the seeded entry with 7 points has no avatar.
            Assert.Equal((7, -1), (GlobalData.Instance.GetCurrentScore(), GlobalData.Instance.GetHeadIndex()));
        }
    }
}
