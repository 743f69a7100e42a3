namespace Galsaro
{
    /// <summary>
    /// A packet to send: its packet number and its body.
    /// </summary>
    public interface IPacket
    {
        int GetPacketType();

        byte[] GetBody();
    }
}
