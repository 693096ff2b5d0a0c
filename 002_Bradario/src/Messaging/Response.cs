namespace Messaging
{
    /// <summary>
    /// A reply a result handler can take.
    /// </summary>
    public interface Response
    {
    }
}
