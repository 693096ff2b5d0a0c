// Stand-in for the billing plug-in's configuration reader, which is not part of the source: the
// products come from the game, the currencies from the plug-in's inventory file "billing" among
// the engine's resources ({"currencies": {"<currency>": {"<product id>": amount}}}), and the store
// from the platform.
using System.Collections.Generic;
using Collections;
using Unibill.Impl;
using UnityEngine;

namespace App.Billing
{
	public class BillingBuilder
	{
		private IResourceReader resources;

		private ILogger logger;

		private IKeyValueStore store;

		private RuntimePlatform platform;

		private List<ProductDefinition> definitions;

		public BillingBuilder(IResourceReader resources, ILogger logger, IKeyValueStore store, RuntimePlatform platform, List<ProductDefinition> definitions)
		{
			this.resources = resources;
			this.logger = logger;
			this.store = store;
			this.platform = platform;
			this.definitions = definitions ?? new List<ProductDefinition>();
		}

		public BillingContext A()
		{
			var currencies = new List<CurrencyEntry>();
			JsonValue inventory = JsonValue.Parse(this.resources.OpenReader("billing").ReadToEnd());
			foreach (KeyValuePair<string, JsonValue> currency in inventory["currencies"].Properties())
			{
				var amounts = new Dictionary<string, decimal>();
				foreach (KeyValuePair<string, JsonValue> product in currency.Value.Properties())
				{
					amounts[product.Key] = product.Value.ToInt();
				}
				currencies.Add(new CurrencyEntry(currency.Key, amounts));
			}
			return new BillingContext(this.Store(), this.definitions.ConvertAll(definition => definition.Product), currencies, new PurchaseHistory(this.store, this.logger));
		}

		private BillingPlatform Store()
		{
			switch (this.platform)
			{
			case RuntimePlatform.Android:
				return BillingPlatform.GooglePlay;
			case RuntimePlatform.IPhonePlayer:
				return BillingPlatform.AppleAppStore;
			case RuntimePlatform.OSXPlayer:
				return BillingPlatform.MacAppStore;
			default:
				return BillingPlatform.UnityEditor;
			}
		}
	}
}
