namespace App.Engine.Model
{
    /// <summary>
    /// Something shown in the item book and item slots: a potion or a companion.
    /// </summary>
    public interface IPotionItem
    {
        /// <summary>
        /// The key of its icon.
        /// </summary>
        string Key { get; }

        string GetDescription();

        string GetSummary();
    }
}
