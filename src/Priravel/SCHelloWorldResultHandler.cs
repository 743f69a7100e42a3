/*
 * Claims packet type 999 and parses nothing. It logs the raw payload at debug level as
 * dash-separated hex bytes, such as "0A-1B", and always returns true.
 */
using System;
using Galsaro;

namespace Priravel
{
    /// <summary>
    /// Hello World handler
    /// </summary>
    public class SCHelloWorldResultHandler : IPacketHandler
    {
        public int GetPacketType()
        {
            return 999;
        }

        public object OnPacketHandler(byte[] proto)
        {
            LoggerSystem.Instance.Debug("----------------------------byt " + BitConverter.ToString(proto));
            return true;
        }
    }
}
