namespace Bindings
{
    /// <summary>
    /// How a pushcat's value counts: Amount as a whole amount, Rate as a rate.
    /// </summary>
    public enum PushcatValueKind
    {
        Amount,
        Rate,
    }
}
