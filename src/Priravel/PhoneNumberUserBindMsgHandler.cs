/*
 * Claims the literal packet type 105 and parses its payload as UserBindMsg, the same protobuf that
 * WeChatUserBindMsgHandler uses for 106.
 */
using Google.Protobuf;
using Galsaro;

namespace Priravel
{
    public class PhoneNumberUserBindMsgHandler : IPacketHandler
    {
        public int GetPacketType()
        {
            return 105;
        }

        public object OnPacketHandler(byte[] proto)
        {
            XMessage.UserBindMsg msg = XMessage.UserBindMsg.Parser.ParseFrom(proto);

            return msg;
        }
    }
}
