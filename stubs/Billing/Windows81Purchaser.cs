// Stand-in for the Windows 8.1 store purchaser, which cannot be had
// here: it answers as PurchaseProcessor says (unpaid).
namespace App.Billing
{
	public class Windows81Purchaser : PurchaseProcessor
	{
		public Windows81Purchaser(unibill.Dummy.Product[] products, BillingContext context, OwnershipTracker tracker, PurchaseHistory history, ILogger logger)
		{
		}
	}
}
