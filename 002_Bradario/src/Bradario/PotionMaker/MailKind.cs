namespace Bradario.PotionMaker
{
    /// <summary>
    /// A notice only tells something; a gift carries a reward to claim. Travels as one byte.
    /// </summary>
    public enum MailKind : byte
    {
        Notice,
        Gift,
    }
}
