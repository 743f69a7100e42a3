/*
 * Answers the IsShareMsg packet type by parsing the received bytes as a protobuf IsShareMsg and
 * returning that message.
 */
using Galsaro;
namespace Priravel
{
    public class IsShareMsgHandler : IPacketHandler
    {
        public int GetPacketType()
        {
            return (int)PacketType.IsShareMsg;
        }

        public object OnPacketHandler(byte[] proto)
        {
            XMessage.IsShareMsg msg = XMessage.IsShareMsg.Parser.ParseFrom(proto);

            return msg;
        }
    }
}
