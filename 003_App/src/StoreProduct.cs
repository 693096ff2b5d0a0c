/// <summary>
/// A product of the in-app store, as the product datasheet gives it.
/// </summary>
public sealed class StoreProduct
{
    private readonly string id;
    private readonly string title;
    private readonly string description;
    private readonly PurchaseType type;

    public StoreProduct(string id, string title, string description, PurchaseType type)
    {
        this.id = id;
        this.title = title;
        this.description = description;
        this.type = type;
    }

    public PurchaseType B()
    {
        return this.type;
    }

    public string b()
    {
        return this.title;
    }

    public string C()
    {
        return this.description;
    }

    public string g()
    {
        return this.id;
    }
}
