// Stand-in for the Amazon Appstore purchaser, which cannot be had
// here: it answers as PurchaseProcessor says (unpaid).
namespace App.Billing
{
	public class AmazonPurchaser : PurchaseProcessor
	{
		public AmazonPurchaser(IRestoreCallbacks callbacks, OwnershipTracker tracker, BillingContext context, PurchaseHistory history, ILogger logger)
		{
		}
	}
}
