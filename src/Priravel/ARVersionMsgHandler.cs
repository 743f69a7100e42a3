/*
 * Maps the ARVersionMsg packet type to a parser: incoming bytes are decoded as a protobuf
 * VersionMsg and returned as an object.
 */
using Galsaro;

namespace Priravel
{
    public class ARVersionMsgHandler : IPacketHandler
    {
        public int GetPacketType()
        {
            return (int)PacketType.ARVersionMsg;
        }

        public object OnPacketHandler(byte[] proto)
        {
            XMessage.VersionMsg msg = XMessage.VersionMsg.Parser.ParseFrom(proto);

            return msg;
        }
    }
}
