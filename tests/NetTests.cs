/*
 * Network-layer tests run in this process, in the "engine" collection so no other engine test runs
 * alongside them. One feeds encoded packets straight to a PacketHandlerManager; the other connects
 * NetSystem to a ServerProcess's check port and pumps Tick until the answer arrives.
 */
using System.Diagnostics;
using Galsaro;
using Google.Protobuf;
using Priravel;
using XMessage;
using Xunit;

namespace Tests
{
    [Collection("engine")]
    public class NetTests
    {
        [Fact]
        public void Answers_reach_the_callback_of_their_packet_number()
        {
            var phm = new PacketHandlerManager();
            object login = null, replaced = null, error = null;
            phm.RegisterHandler(typeof(LoginMsg), new LoginMsgHandler(), r => login = r);
            phm.RegisterHandler(typeof(ErrorMsg), new ErrorMsgHandler(), r => error = r);
            phm.Dispatch(101, new LoginMsg { Token = "t1" }.ToByteArray());
            Assert.Equal("t1", ((LoginMsg)login).Token);

            // Registering LoginMsg again replaces its callback: the next 101 reaches only the new
            // one, and login keeps "t1".
            phm.RegisterHandler(typeof(LoginMsg), new LoginMsgHandler(), r => replaced = r);
            phm.Dispatch(101, new LoginMsg { Token = "t2" }.ToByteArray());
            Assert.Equal(("t1", "t2"), (((LoginMsg)login).Token, ((LoginMsg)replaced).Token));

            phm.Dispatch(999, new ErrorMsg { ErrorCode = "10302" }.ToByteArray());
            Assert.Equal("10302", ((ErrorMsg)error).ErrorCode);
            // 504 has no handler registered here, so neither callback changes.
            phm.Dispatch(504, new VersionMsg { Url = "x" }.ToByteArray());
            Assert.Equal(("t1", "t2"), (((LoginMsg)login).Token, ((LoginMsg)replaced).Token));
        }

        [Fact]
        public void A_ServiceMsg_on_the_check_connection_comes_back_during_Tick()
        {
            using var server = new ServerProcess("--closed", "维护中");
            NetSystem.Instance.Connect(3, "127.0.0.1", server.CheckPort);
            ServiceMsg answer = null;
            ((PacketHandlerManager)NetSystem.Instance.GetConnector(3).PacketHandlerManager)
                .RegisterHandler(typeof(ServiceMsg), new ServiceMsgHandler(), r => answer = (ServiceMsg)r);
            NetSystem.Instance.Send(3, new NetPacket(PacketType.ServiceMsg) { Proto = new ServiceMsg() });
            var clock = Stopwatch.StartNew();
            while (answer == null && clock.ElapsedMilliseconds < 10000)
            {
                System.Threading.Thread.Sleep(20);
                // Still null after the sleep: the answer is not delivered between Ticks, only
                // during one.
                Assert.Null(answer);
                NetSystem.Instance.Tick(0.02f);
            }
            // The server was started with "--closed" and this message, which comes back with Type
            // 1.
            Assert.Equal((1, "维护中"), (answer.Type, answer.Msg));
        }
    }
}
