using App.Engine.Events;

/// <summary>
/// A product of the in-app store, as the product datasheet gives it.
/// </summary>
public sealed class StoreProduct
{
    private readonly string id;
    private readonly string title;
    private readonly string description;
    private readonly PurchaseType type;
    private readonly string price;
    private readonly bool package;
    private readonly string content;
    private readonly ExplorationResult gives;

    public StoreProduct(string id, string title, string description, PurchaseType type, string price, bool package, string content, ExplorationResult gives)
    {
        this.id = id;
        this.title = title;
        this.description = description;
        this.type = type;
        this.price = price;
        this.package = package;
        this.content = content;
        this.gives = gives;
    }

    public PurchaseType Type()
    {
        return this.type;
    }

    public string Title()
    {
        return this.title;
    }

    public string Description()
    {
        return this.description;
    }

    public string Id()
    {
        return this.id;
    }

    /// <summary>
    /// The price the store lists.
    /// </summary>
    public string Price()
    {
        return this.price;
    }

    /// <summary>
    /// A package gives several things and has a row of its own in the shop.
    /// </summary>
    public bool IsPackage()
    {
        return this.package;
    }

    /// <summary>
    /// Whether the product has content to download.
    /// </summary>
    public bool HasContent()
    {
        return !string.IsNullOrEmpty(this.content);
    }

    /// <summary>
    /// The id the product's download is kept under.
    /// </summary>
    public string DownloadId()
    {
        return this.id;
    }

    /// <summary>
    /// Where the product's content is downloaded from.
    /// </summary>
    public string ContentUrl()
    {
        return this.content;
    }

    /// <summary>
    /// What a purchase gives.
    /// </summary>
    public ExplorationResult Gives()
    {
        return this.gives;
    }
}
