/*
 * Handles the ChangeUserInfoMsg packet type by parsing its payload as UserInfoMsg, the same
 * protobuf that SearchUserInfoMsgHandler decodes.
 */
using Google.Protobuf;
using Galsaro;

namespace Priravel
{
    public class ChangeUserInfoMsgHandler : IPacketHandler
    {
        public int GetPacketType()
        {
            return (int)PacketType.ChangeUserInfoMsg;
        }

        public object OnPacketHandler(byte[] proto)
        {
            XMessage.UserInfoMsg msg = XMessage.UserInfoMsg.Parser.ParseFrom(proto);

            return msg;
        }
    }
}
