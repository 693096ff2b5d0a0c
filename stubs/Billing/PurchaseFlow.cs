// Stand-in for the billing plug-in's purchase flow, which is not part of the source. It keeps the
// connection to the store, asks the store's purchaser to buy, restore and reload, counts purchases
// in the purchase history, credits the currencies a paid product maps to, and reports to the
// callbacks BillingFacade.WireCallbacks sets.
using System;
using System.Collections.Generic;

namespace App.Billing
{
	public class PurchaseFlow
	{
		private BillingContext context;

		private PurchaseHistory history;

		private PurchaseProcessor purchaser;

		private ILogger logger;

		private LocalizedStrings strings;

		private OwnershipTracker tracker;

		private CurrencyWallet wallet;

		private ConnectionState state = ConnectionState.Disconnected;

		private List<ChoiceKind> errors = new List<ChoiceKind>();

		private Action<bool> setupCompleted;

		private Action<StoreProduct> purchased;

		private Action<ProductRecord> recorded;

		private Action<StoreProduct> refunded;

		private Action<StoreProduct> cancelled;

		private Action<StoreProduct> failed;

		private Action<bool> restored;

		public PurchaseFlow(BillingContext context, PurchaseHistory history, PurchaseProcessor purchaser, ILogger logger, LocalizedStrings strings, OwnershipTracker tracker, CurrencyWallet wallet)
		{
			this.context = context;
			this.history = history;
			this.purchaser = purchaser;
			this.logger = logger;
			this.strings = strings;
			this.tracker = tracker;
			this.wallet = wallet;
		}

		public BillingContext a()
		{
			return this.context;
		}

		public ConnectionState b()
		{
			return this.state;
		}

		/// <summary>
		/// Connects to the store; the purchaser answers with the setup result.
		/// </summary>
		public void d()
		{
			this.state = ConnectionState.Connecting;
			this.purchaser.Connect(this);
		}

		public List<ChoiceKind> C()
		{
			return this.errors;
		}

		/// <summary>
		/// The ids the store did not list; the store here lists every product.
		/// </summary>
		public string[] D()
		{
			return new string[0];
		}

		/// <summary>
		/// Only a connected store takes a purchase; anything else fails at once.
		/// </summary>
		public void A(StoreProduct product, string developerPayload)
		{
			if (product == null || this.state != ConnectionState.Connected)
			{
				this.failed?.Invoke(product);
				return;
			}
			this.purchaser.Purchase(this, product, developerPayload);
		}

		public void B(string id, string developerPayload)
		{
			this.A(this.context.d(id), developerPayload);
		}

		public int A(StoreProduct product)
		{
			return this.history.GetCount(product.Id());
		}

		public int D(string id)
		{
			return this.history.GetCount(id);
		}

		public decimal d(string currencyId)
		{
			return this.wallet.GetBalance(currencyId);
		}

		public void A(string currencyId, decimal amount)
		{
			this.wallet.AddBalance(currencyId, amount);
		}

		public bool a(string currencyId, decimal amount)
		{
			return this.wallet.TrySpend(currencyId, amount);
		}

		public void E()
		{
			this.purchaser.Restore(this);
		}

		/// <summary>
		/// Asks the store for its products again; the counts stay in the history.
		/// </summary>
		public void e()
		{
			this.purchaser.Connect(this);
		}

		public void A(Action<bool> handler)
		{
			this.setupCompleted += handler;
		}

		public void A(Action<StoreProduct> handler)
		{
			this.purchased += handler;
		}

		public void A(Action<ProductRecord> handler)
		{
			this.recorded += handler;
		}

		public void C(Action<StoreProduct> handler)
		{
			this.refunded += handler;
		}

		public void D(Action<StoreProduct> handler)
		{
			this.cancelled += handler;
		}

		public void B(Action<StoreProduct> handler)
		{
			this.failed += handler;
		}

		public void C(Action<bool> handler)
		{
			this.restored += handler;
		}

		internal void OnSetup(bool succeeded)
		{
			this.state = succeeded ? ConnectionState.Connected : ConnectionState.Faulted;
			this.setupCompleted?.Invoke(succeeded);
		}

		/// <summary>
		/// A paid purchase: counted, its currencies credited, then reported.
		/// </summary>
		internal void OnPurchased(StoreProduct product)
		{
			this.history.Record(product.Id());
			this.wallet.ApplyKeyFromEntries(product.Id());
			this.purchased?.Invoke(product);
			this.recorded?.Invoke(new ProductRecord(product, product.Id()));
		}

		internal void OnCancelled(StoreProduct product)
		{
			this.logger.Log("Purchase cancelled: " + product.Id());
			this.cancelled?.Invoke(product);
		}

		internal void OnRestored(bool succeeded)
		{
			this.restored?.Invoke(succeeded);
		}
	}
}
