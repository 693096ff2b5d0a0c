// Stand-in for the billing plug-in's purchase history, which is not part of the source: how often
// each product was bought, kept in the key-value store.
namespace App.Billing
{
	public class PurchaseHistory
	{
		private IKeyValueStore store;

		private ILogger logger;

		public PurchaseHistory(IKeyValueStore store, ILogger logger)
		{
			this.store = store;
			this.logger = logger;
		}

		public int GetCount(string id)
		{
			return this.store.GetInt("purchases." + id, 0);
		}

		public void Record(string id)
		{
			this.store.SetInt("purchases." + id, this.GetCount(id) + 1);
		}
	}
}
