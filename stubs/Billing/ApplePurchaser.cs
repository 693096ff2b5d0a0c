// Stand-in for the Apple App Store and Mac App Store purchaser, which cannot be had
// here: it answers as PurchaseProcessor says (unpaid).
namespace App.Billing
{
	public class ApplePurchaser : PurchaseProcessor
	{
		public ApplePurchaser(BillingContext context, OwnershipTracker tracker, IPurchaseService service, ILogger logger)
		{
		}
	}
}
