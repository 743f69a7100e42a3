/*
 * Claims the literal packet type 106 and decodes its bytes as UserBindMsg, the message type shared
 * with PhoneNumberUserBindMsgHandler on 105.
 */
using Google.Protobuf;
using Galsaro;

namespace Priravel
{
    public class WeChatUserBindMsgHandler : IPacketHandler
    {
        public int GetPacketType()
        {
            return 106;
        }

        public object OnPacketHandler(byte[] proto)
        {
            XMessage.UserBindMsg msg = XMessage.UserBindMsg.Parser.ParseFrom(proto);

            return msg;
        }
    }
}
