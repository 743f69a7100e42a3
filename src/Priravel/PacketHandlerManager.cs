using System.Collections.Generic;
using Galsaro;

namespace Priravel
{
    /// <summary>
    /// The handler and callback of each packet number. A registration stays until another one for
    /// the same packet number replaces it.
    /// </summary>
    public class PacketHandlerManager
    {
        private Dictionary<int, KeyValuePair<IPacketHandler, Callback<object>>> mHandlers = new Dictionary<int, KeyValuePair<IPacketHandler, Callback<object>>>();

        public void RegisterHandler(System.Type protoType, IPacketHandler handler, Callback<object> callback)
        {
            mHandlers[handler.GetPacketType()] = new KeyValuePair<IPacketHandler, Callback<object>>(handler, callback);
        }

        /// <summary>
        /// Gives an answer to the handler of its packet number, and the result to its callback.
        /// </summary>
        public void Dispatch(int packetType, byte[] body)
        {
            KeyValuePair<IPacketHandler, Callback<object>> entry;
            if (!mHandlers.TryGetValue(packetType, out entry))
            {
                LoggerSystem.Instance.Error("PacketHandlerManager    no handler for packet " + packetType);
                return;
            }
            object result = entry.Key.OnPacketHandler(body);
            if (entry.Value != null)
            {
                entry.Value(result);
            }
        }
    }
}
