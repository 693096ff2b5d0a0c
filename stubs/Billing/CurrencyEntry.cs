// Stand-in for the billing plug-in's virtual currency entry, which is not part of the source: a
// currency id and the amount each product id credits.
using System.Collections.Generic;

namespace App.Billing
{
	public class CurrencyEntry
	{
		private string id;

		private Dictionary<string, decimal> amounts;

		public CurrencyEntry(string id, Dictionary<string, decimal> amounts)
		{
			this.id = id;
			this.amounts = amounts;
		}

		public string A()
		{
			return this.id;
		}

		public Dictionary<string, decimal> a()
		{
			return this.amounts;
		}
	}
}
