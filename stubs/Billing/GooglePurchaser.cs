// Stand-in for the Google Play purchaser, which cannot be had
// here: it answers as PurchaseProcessor says (unpaid).
namespace App.Billing
{
	public class GooglePurchaser : PurchaseProcessor
	{
		public GooglePurchaser(IProductListener listener, BillingContext context, OwnershipTracker tracker, ILogger logger)
		{
		}
	}
}
