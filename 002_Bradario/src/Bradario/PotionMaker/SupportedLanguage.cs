namespace Bradario.PotionMaker
{
    /// <summary>
    /// The languages the game ships; settings store the number, and the names are the keys of the
    /// language files.
    /// </summary>
    public enum SupportedLanguage
    {
        Korean,
        English,
        Japanese,
        Chinese,
        HongKong,
        Taiwan,
        Spanish,
        German,
    }
}
