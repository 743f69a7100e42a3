/*
 * Converts ResetPwdMsg packet bytes into a protobuf ResetPwdMsg and returns the parsed message as
 * object, with no further checks or side effects.
 */
using Google.Protobuf;
using Galsaro;

namespace Priravel
{
    public class ResetPwdMsgHandler : IPacketHandler
    {
        public int GetPacketType()
        {
            return (int)PacketType.ResetPwdMsg;
        }

        public object OnPacketHandler(byte[] proto)
        {
            XMessage.ResetPwdMsg msg = XMessage.ResetPwdMsg.Parser.ParseFrom(proto);

            return msg;
        }
    }
}
