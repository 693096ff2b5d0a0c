namespace Jallelix
{
    /// <summary>
    /// A message that travels in a packet; its type id comes from its [Message] attribute.
    /// </summary>
    public interface IMessage
    {
    }
}
