/*
 * Registers for the AppVersionMsg packet type and turns its payload bytes into a parsed protobuf
 * AppVersionMsg, returned as object.
 */
using Galsaro;

namespace Priravel
{
    public class AppVersionMsgHandler : IPacketHandler
    {
        public int GetPacketType()
        {
            return (int)PacketType.AppVersionMsg;
        }

        public object OnPacketHandler(byte[] proto)
        {
            XMessage.AppVersionMsg msg = XMessage.AppVersionMsg.Parser.ParseFrom(proto);

            return msg;
        }
    }
}
