/*
 * Handles VersionMsg packets by parsing them as VersionMsg, the same protobuf that
 * ARVersionMsgHandler decodes for its own packet type.
 */
using Galsaro;

namespace Priravel
{
    public class VersionMsgHandler : IPacketHandler
    {
        public int GetPacketType()
        {
            return (int)PacketType.VersionMsg;
        }

        public object OnPacketHandler(byte[] proto)
        {
            XMessage.VersionMsg msg = XMessage.VersionMsg.Parser.ParseFrom(proto);
            
            return msg;
        }
    }
}
