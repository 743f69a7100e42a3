/*
 * Handles the SearchUserInfoMsg packet type by decoding the payload into UserInfoMsg, the same
 * protobuf that ChangeUserInfoMsgHandler parses, and returning it.
 */
using Google.Protobuf;
using Galsaro;

namespace Priravel
{
    public class SearchUserInfoMsgHandler : IPacketHandler
    {
        public int GetPacketType()
        {
            return (int)PacketType.SearchUserInfoMsg;
        }

        public object OnPacketHandler(byte[] proto)
        {
            XMessage.UserInfoMsg msg = XMessage.UserInfoMsg.Parser.ParseFrom(proto);

            return msg;
        }
    }
}
