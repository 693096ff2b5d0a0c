namespace Jallelix
{
    /// <summary>
    /// The platform a client names in its request header; travels as one byte.
    /// </summary>
    public enum SupportedPlatform : byte
    {
        Android,
    }
}
