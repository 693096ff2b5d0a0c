/*
 * Dialog listing the store's products. On each enable it rebuilds one row per product, using the
 * package or regular prefab, and stacks the rows downward. If billing is not ready, it shows a
 * message box instead, and closing that box closes this dialog. On disable it destroys the rows.
 */
using UnityEngine;

namespace Bradario.PotionMaker.GUI
{
    using App.Billing;
    using App.Engine.Events;
    using App.Engine.Model;
    using Bindings;
    using Callbacks;
    using Collections;
    using StringTables;

	public sealed class InAppProductsGUI : DialogBase
	{
		public GameObject itemPrefab;

		public GameObject packageItemPrefab;

		public GameObject itemContainer;

		private Transform itemContainerTransform;

		[Lifecycle]
		protected override void OnEnable()
		{
			base.OnEnable();
			// Cached here because Populate and OnDisable both clear this transform's children.
			this.itemContainerTransform = this.itemContainer.transform;
			this.Populate();
		}

		[Lifecycle]
		protected override void OnDisable()
		{
			base.OnDisable();
			EffectUtility.DestroyChildren(this.itemContainerTransform);
		}

		private void Populate()
		{
			// Old rows are cleared first, so each enable starts from an empty list.
			EffectUtility.DestroyChildren(this.itemContainerTransform);
			if (BillingFacade.IsReady())
			{
				float rowY = 0f;
				foreach (StoreProduct inAppProduct in Store.GetProducts())
				{
					GameObject row = null;
					if (inAppProduct.IsPackage())
					{
						row = Object.Instantiate<GameObject>(this.packageItemPrefab);
					}
					else
					{
						row = Object.Instantiate<GameObject>(this.itemPrefab);
					}
					RectTransform rectTransform = (RectTransform)row.transform;
					rectTransform.SetParent(this.itemContainerTransform, false);
					// Rows are stacked from 0 downward by each row's own height. Heights 120 and
					// 80 put the rows at 0 and -120.
					rectTransform.anchoredPosition = new Vector2(0.0f, rowY);
					row.GetComponent<InAppProductGUI>().SetProduct(inAppProduct);
					rowY -= rectTransform.sizeDelta.y;
				}
				return;
			}
			// No rows are built in this case. The message box's callback closes the dialog.
			System.Action callback = new System.Action(this.Close);
			Dialogs.ShowMessageBox(Localizer.Get(StringTable.StringAt1069()), Localizer.Get(StringTable.StringAt1070()), null, callback);
		}
	}
}
