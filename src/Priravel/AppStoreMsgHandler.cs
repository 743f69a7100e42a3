/*
 * Decodes AppStoreMsg packet bytes into a protobuf AppStoreMsg and returns it as an untyped
 * object.
 */
using Galsaro;

namespace Priravel
{
	public class AppStoreMsgHandler : IPacketHandler
	{
		public int GetPacketType()
		{
			return (int)PacketType.AppStoreMsg;
		}
		
        public object OnPacketHandler(byte[] proto)
        {
            XMessage.AppStoreMsg msg = XMessage.AppStoreMsg.Parser.ParseFrom(proto);
            return msg;
        }
	}
}
