/**
 * 发送协议管理类
 */

using UnityEngine;
using Galsaro;
using Priravel;

public class SendMgr : Singleton<SendMgr> {

    //业务服务器
    private NetSystem _netSystem;
    /// <summary>
    /// Connector for the business server, set up lazily by packetHandlerManager.
    /// </summary>
    private INetConnector _ctor;
    private PacketHandlerManager _phm;
    /// <summary>
    /// Only the most recent Send is kept; each Send replaces it and ReleaseSendInfoCach clears it.
    /// CheckSend never writes it.
    /// </summary>
    private SendInfo _sendInfoCach;

    //检测服务器
    private NetSystem _checkNetSystem;
    private INetConnector _checkCtor;
    private PacketHandlerManager _checkPhm;

    /// <summary>
    /// 业务服务器消息管理
    /// </summary>
    public PacketHandlerManager packetHandlerManager
    {
        get
        {
            // The first read connects connector 1 to Server and Port and caches its handler
            // manager. Later reads return the cached one without reconnecting.
            if (_phm == null)
            {
                _netSystem = NetSystem.Instance;
                _netSystem.Connect(1, GlobalData.Instance.Server, GlobalData.Instance.Port);
                _ctor = _netSystem.GetConnector(1);
                _phm = _ctor.PacketHandlerManager;
            }
            return _phm;
        }
    }

    /// <summary>
    /// 发送信息，可选参数缺省为空
    /// </summary>
    /// <param name="packet">要发送的数据包</param>
    /// <param name="protoType">要注册的协议类型</param>
    /// <param name="handler">协议处理者</param>
    /// <param name="callback">响应回调</param>
    public void Send(IPacket packet, System.Type protoType, IPacketHandler handler, Callback<object> callback = null)
    {
        // The first Send goes through the getter, which connects and also sets _netSystem and
        // _phm.
        if(_netSystem == null)
        {
            _phm = this.packetHandlerManager;
        }

        // The handler is registered before sending, so the callback is in place when the reply
        // arrives.
        _phm.RegisterHandler(protoType, handler, callback);
        _netSystem.Send(1, packet);
        Debug.Log(packet + "-------------------------- Send Packet Type is " + handler.GetPacketType());
        _sendInfoCach = new SendInfo();
        _sendInfoCach.packet = packet;
        _sendInfoCach.protoType = protoType;
        _sendInfoCach.handler = handler;
        _sendInfoCach.callback = callback;
    }

    public void ReleaseSendInfoCach()
    {
        _sendInfoCach = null;
    }


    /// <summary>
    /// 检测服务器消息管理
    /// </summary>
    public PacketHandlerManager checkPacketHandlerManager
    {
        get
        {
            // Same lazy pattern as packetHandlerManager, but on connector 3 with CheckPort.
            if (_checkPhm == null)
            {
                _checkNetSystem = NetSystem.Instance;
                _checkNetSystem.Connect(3, GlobalData.Instance.Server, GlobalData.Instance.CheckPort);
                _checkCtor = _checkNetSystem.GetConnector(3);
                _checkPhm = _checkCtor.PacketHandlerManager;
            }
            return _checkPhm;
        }
    }

    /// <summary>
    /// 检测服务器发送信息，可选参数缺省为空
    /// </summary>
    /// <param name="packet">要发送的数据包</param>
    /// <param name="protoType">要注册的协议类型</param>
    /// <param name="handler">协议处理者</param>
    /// <param name="callback">响应回调</param>
    public void CheckSend(IPacket packet, System.Type protoType, IPacketHandler handler, Callback<object> callback = null)
    {
        if(_checkNetSystem == null)
        {
            _checkPhm = this.checkPacketHandlerManager;
        }
        // Registers and sends on connector 3, and does not record the send in the cache.
        _checkPhm.RegisterHandler(protoType, handler, callback);
        _checkNetSystem.Send(3, packet);
        Debug.Log(packet + "=========================== Check Send Packet Type is " + handler.GetPacketType());
    }
}
