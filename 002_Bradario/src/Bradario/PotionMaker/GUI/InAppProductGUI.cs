using UnityEngine;
using UnityEngine.UI;

namespace Bradario.PotionMaker.GUI
{
    using App.Engine.Model;
    using Bindings;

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

		private StoreProduct product;

		/// <summary>
		/// Only a feasible price enables the purchase button, and an infeasible one turns the price
		/// text red.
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
