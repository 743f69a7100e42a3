/*
 * Parses ShareMsg packet payloads into a protobuf ShareMsg and returns it as object.
 */
using Galsaro;
namespace Priravel
{
	public class ShareMsgHandler : IPacketHandler
	{
		public int GetPacketType()
		{
			return (int)PacketType.ShareMsg;
		}
		
		public object OnPacketHandler(byte[] proto)
		{
			XMessage.ShareMsg msg = XMessage.ShareMsg.Parser.ParseFrom(proto);
			
			return msg;
		}
	}
}
