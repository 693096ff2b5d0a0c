// Stand-in for the billing plug-in's Windows Phone 8 event hook, which is not part of the source:
// the object that would pass the store's events to its purchaser.
using App.Billing;
using UnityEngine;

namespace unibill
{
	public class WP8Eventhook : MonoBehaviour
	{
		public WindowsPhonePurchaser callback;
	}
}
