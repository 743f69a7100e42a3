/*
 * Decodes TransferMsg packet bytes into the matching protobuf TransferMsg message and returns it
 * to the caller.
 */
using Galsaro;

namespace Priravel
{
	public class TransferMsgHandler : IPacketHandler
	{
		public int GetPacketType()
		{
			return (int)PacketType.TransferMsg;
		}
		
		public object OnPacketHandler(byte[] proto)
		{
			XMessage.TransferMsg msg = XMessage.TransferMsg.Parser.ParseFrom(proto);
			
			return msg;
		}
	}
}
