/// <summary>
/// Three purchase kinds with explicit values 0, 1 and 2.
/// </summary>
public enum PurchaseType {
   Consumable = 0,
   NonConsumable = 1,
   Subscription = 2
}
