/*
 * Groups a sent packet with its expected reply type, handler and callback.
 */
using System;
using Galsaro;
/// <summary>
/// 发送消息的缓存信息
/// </summary>
public class SendInfo
{
    public IPacket packet;
    public Type protoType;
	public IPacketHandler handler;
    public Callback<object> callback;
}
