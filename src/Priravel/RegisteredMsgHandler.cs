/*
 * Handles the RegisteredMsg packet type but decodes its payload as a LoginMsg protobuf, so
 * registration replies share the login message layout.
 */
using Google.Protobuf;
using Galsaro;

namespace Priravel
{
    public class RegisteredMsgHandler : IPacketHandler
    {
        public int GetPacketType()
        {
            return (int)PacketType.RegisteredMsg;
        }

        public object OnPacketHandler(byte[] proto)
        {
            XMessage.LoginMsg msg = XMessage.LoginMsg.Parser.ParseFrom(proto);
            
            return msg;
        }
    }
}
