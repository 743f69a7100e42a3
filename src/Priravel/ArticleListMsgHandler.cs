/*
 * Decodes payloads of the ArticleListMsg packet type into a protobuf ArticleListMsg and returns
 * the parsed message.
 */
using Google.Protobuf;
using Galsaro;

namespace Priravel
{
	public class ArticleListMsgHandler : IPacketHandler
	{
		public int GetPacketType()
		{
			return (int)PacketType.ArticleListMsg;
		}
		
		public object OnPacketHandler(byte[] proto)
		{
			XMessage.ArticleListMsg msg=XMessage.ArticleListMsg.Parser.ParseFrom(proto);

			return msg;
		}
	}
}
