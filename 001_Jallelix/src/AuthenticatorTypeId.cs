namespace Jallelix
{
    /// <summary>
    /// Travels as one byte.
    /// </summary>
    public enum AuthenticatorTypeId : byte
    {
        Google,
    }
}
