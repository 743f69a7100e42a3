/*
 * Claims the literal packet type 201 and parses incoming bytes into a protobuf SerialnoMsg,
 * returned as object.
 */
using Galsaro;

namespace Priravel
{
    public class SerialnoMsgHandler : IPacketHandler
    {
        public int GetPacketType()
        {
            return 201;
        }

        public object OnPacketHandler(byte[] proto)
        {
            XMessage.SerialnoMsg msg = XMessage.SerialnoMsg.Parser.ParseFrom(proto);

            return msg;
        }
    }
}
