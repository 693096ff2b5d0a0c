/*
 * One row of the in-app product list. SetProduct fills the name, price and reward details from a
 * StoreProduct and keeps the product for the purchase button. The button starts a purchase of that
 * stored product, so SetProduct must be called before the button is used.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Bradario.PotionMaker.GUI
{
    using App.Billing;
    using App.Engine.Events;
    using App.Engine.Model;
    using Bindings;
    using Callbacks;
    using Collections;
    using StringTables;

	public sealed class InAppProductGUI : MonoBehaviour
	{
		public GameObject coinIcon;

		public GameObject ticketIcon;

		public GameObject rubyIcon;

		public Text nameText;

		public Text priceText;

		public Text failureProtectorText;

		public Text extraSuccessRateText;

		public Text extraSellingPriceText;

		public Button purchaseButton;

		/// <summary>
		/// Set by SetProduct and passed to BillingFacade.InitiatePurchase on click.
		/// </summary>
		private StoreProduct product;

		[Lifecycle]
		private void Awake()
		{
			this.purchaseButton.onClick.AddListener(this.OnPurchaseClicked);
		}

		/// <summary>
		/// Shows the product's name, its price while the store is ready, an icon for each currency
		/// it gives and a line for each kind of item it gives.
		/// </summary>
		public void SetProduct(StoreProduct product)
		{
			this.product = product;
			ExplorationResult gives = product.Gives();
			this.nameText.text = product.Title();
			this.SetPrice(product.Price(), BillingFacade.IsReady());
			this.coinIcon.SetActive(gives.Coins > 0);
			this.ticketIcon.SetActive(gives.Tickets > 0);
			this.rubyIcon.SetActive(gives.Rubies > 0);
			// Kinds of item the product does not give get an empty string, so their line stays
			// blank instead of being hidden.
			this.failureProtectorText.text = gives.FailureProtectors > 0 ? Localizer.Format(StringTable.StringAt1065(), new object[] { gives.FailureProtectors }) : string.Empty;
			this.extraSuccessRateText.text = gives.SuccessItems > 0 ? Localizer.Format(StringTable.StringAt1064(), new object[] { gives.SuccessItems }) : string.Empty;
			this.extraSellingPriceText.text = gives.SellingItems > 0 ? Localizer.Format(StringTable.StringAt1066(), new object[] { gives.SellingItems }) : string.Empty;
		}

		private void OnPurchaseClicked()
		{
			BillingFacade.InitiatePurchase(this.product);
		}

		/// <summary>
		/// When billing is not ready, the price is still shown, but in red, and the button
		/// component is disabled. When ready, the price uses the dark brown color.
		/// </summary>
		private void SetPrice(string formattedLocalizedPrice, bool priceFeasible)
		{
			this.priceText.text = formattedLocalizedPrice;
			this.purchaseButton.enabled = priceFeasible;
			if (priceFeasible)
			{
				this.priceText.color = Palette.DarkBrownColor;
				return;
			}
			this.priceText.color = Palette.Red;
		}
	}
}
