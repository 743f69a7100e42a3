/*
 * Parses ErrorMsg packets into a protobuf ErrorMsg, logs its error type, code and message at error
 * level, then returns the parsed message.
 */
using Google.Protobuf;
using Galsaro;
namespace Priravel
{
	public class ErrorMsgHandler : IPacketHandler
	{
		public int GetPacketType()
		{
			return (int)PacketType.ErrorMsg;
		}
		
		public object OnPacketHandler(byte[] proto)
        {
            XMessage.ErrorMsg msg = XMessage.ErrorMsg.Parser.ParseFrom(proto);

            LoggerSystem.Instance.Error(" 服务器返回错误：errortype -"+msg.ErrorType+"  errorcode -" + msg.ErrorCode + "  errormessage -" + msg.ErrorMessage);

            return msg;
		}
	}
}
