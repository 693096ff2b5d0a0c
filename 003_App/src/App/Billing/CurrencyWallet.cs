/*
 * Keeps whole-number balances per currency id in the key-value store, with each key built by
 * GetKey from a format string. The constructor caches the ids of the context.lo entries.
 * ApplyKeyFromEntries credits those entries by a key, and every balance method reads or writes
 * through GetKey.
 */
namespace App.Billing
{
	using System;
	using System.Linq;

	public class CurrencyWallet
	{
		private IKeyValueStore store;

		private BillingContext context;

		private string[] productIds;

		public CurrencyWallet(BillingContext context, IKeyValueStore store)
		{
			this.store = store;
			this.context = context;
			this.ProductIds = context.lo.Select<CurrencyEntry, string>(new System.Func<CurrencyEntry, string>(CurrencyWallet.GetCurrencyId)).ToArray<string>();
		}

		public string[] ProductIds
		{
			get
			{
				return this.productIds;
			}
			private set
			{
				this.productIds = value;
			}
		}

		/// <summary>
		/// For each entry whose a() contains key, the value a()[key] is added to the currency A().
		/// An entry that lacks the key is skipped.
		/// </summary>
		public void ApplyKeyFromEntries(string key)
		{
			foreach (CurrencyEntry entry in this.context.lo)
			{
				if (entry.a().ContainsKey(key))
				{
					this.AddBalance(entry.A(), entry.a()[key]);
				}
			}
		}

		public decimal GetBalance(string currencyId)
		{
			return this.store.GetInt(this.GetKey(currencyId), 0);
		}

		public void AddBalance(string currencyId, decimal amount)
		{
			// The store holds ints, so the sum is truncated toward zero: 10 plus 2.7 stores 12. A
			// sum outside the int range makes the cast throw OverflowException.
			this.store.SetInt(this.GetKey(currencyId), (int)(this.GetBalance(currencyId) + amount));
		}

		public void SetBalance(string currencyId, decimal amount)
		{
			this.store.SetInt(this.GetKey(currencyId), (int)amount);
		}

		public bool TrySpend(string currencyId, decimal amount)
		{
			decimal num = this.GetBalance(currencyId);
			bool result;
			// With a balance of 5, spending 3 stores 2 and returns true. Spending 6 leaves the
			// store untouched and returns false, so a balance can never go below zero here.
			bool flag = num - amount >= 0m;
			if (flag)
			{
				this.store.SetInt(this.GetKey(currencyId), (int)(num - amount));
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		private string GetKey(string currencyId)
		{
			return string.Format(StringTables.StringTable.GetString36(), currencyId);
		}

		private static string GetCurrencyId(CurrencyEntry entry)
		{
			return entry.A();
		}
	}
}
