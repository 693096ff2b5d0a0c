// Stand-in for the fallback purchaser the plug-in uses where there is no app store (the editor,
// this machine), which is not part of the source: it answers as PurchaseProcessor says (unpaid).
namespace App.Billing
{
	public class FallbackPurchaser : PurchaseProcessor
	{
		public FallbackPurchaser(OwnershipTracker tracker)
		{
		}
	}
}
