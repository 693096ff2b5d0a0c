// Stand-in for the Windows Phone 8 store purchaser, which cannot be had
// here: it answers as PurchaseProcessor says (unpaid).
namespace App.Billing
{
	public class WindowsPhonePurchaser : PurchaseProcessor
	{
		public WindowsPhonePurchaser(unibill.Dummy.Product[] products, BillingContext context, OwnershipTracker tracker, PurchaseHistory history, ILogger logger)
		{
		}
	}
}
