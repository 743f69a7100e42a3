/*
 * Parses LoginMsg packet payloads into a protobuf LoginMsg and hands back the decoded message as
 * object.
 */
using Google.Protobuf;
using Galsaro;

namespace Priravel
{
	public class LoginMsgHandler : IPacketHandler
	{
		public int GetPacketType()
		{
            return (int)PacketType.LoginMsg;
		}
		
		public object OnPacketHandler(byte[] proto)
        {
            XMessage.LoginMsg msg = XMessage.LoginMsg.Parser.ParseFrom(proto);

            return msg;
		}
	}
}
