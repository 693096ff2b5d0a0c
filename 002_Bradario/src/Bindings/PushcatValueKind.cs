namespace Bindings
{
    /// <summary>
    /// How a pushcat's value counts: A as a whole amount, a as a rate.
    /// </summary>
    public enum PushcatValueKind
    {
        Amount,
        Rate,
    }
}
