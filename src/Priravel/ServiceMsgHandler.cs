/*
 * Decodes bytes arriving with the ServiceMsg packet type into a protobuf ServiceMsg and returns
 * the parsed message unchanged.
 */
using Google.Protobuf;
using Galsaro;

namespace Priravel
{
    public class ServiceMsgHandler : IPacketHandler
    {
        public int GetPacketType()
        {
            return (int)PacketType.ServiceMsg;
        }

        public object OnPacketHandler(byte[] proto)
        {
            XMessage.ServiceMsg msg = XMessage.ServiceMsg.Parser.ParseFrom(proto);

            return msg;
        }
    }
}
