// Stand-in for the app stores behind the purchase flow (Google Play, Samsung, Amazon, Apple, the
// Windows stores and the editor's fallback), which cannot be had here. Every store connects and
// lists the products, answers every purchase unpaid (the purchase is cancelled and nothing is
// granted) and finds nothing to restore. Only a test's own call to AnswerNextPurchasePaid makes
// the next purchase answer paid.
namespace App.Billing
{
	public abstract class PurchaseProcessor
	{
		private static bool nextPurchasePaid;

		/// <summary>
		/// Stand-in only, for tests: the next purchase at any store answers paid.
		/// </summary>
		public static void AnswerNextPurchasePaid()
		{
			nextPurchasePaid = true;
		}

		public void Connect(PurchaseFlow flow)
		{
			flow.OnSetup(true);
		}

		public void Purchase(PurchaseFlow flow, StoreProduct product, string developerPayload)
		{
			if (nextPurchasePaid)
			{
				nextPurchasePaid = false;
				flow.OnPurchased(product);
				return;
			}
			flow.OnCancelled(product);
		}

		public void Restore(PurchaseFlow flow)
		{
			flow.OnRestored(true);
		}
	}
}
