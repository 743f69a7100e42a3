namespace Galsaro
{
    /// <summary>
    /// Turns the body of an answer with its packet number into the message that the callback gets.
    /// </summary>
    public interface IPacketHandler
    {
        int GetPacketType();

        object OnPacketHandler(byte[] proto);
    }
}
