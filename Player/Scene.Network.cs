// The game server's client and the mailbox, objects of their own in the game's scene, and on the
// miscellaneous dialog's prefab the coupon screen's opener (no code opens it) and the daily save
// button the in-game menu holds.
using System.Collections.Generic;
using Bradario.PotionMaker;
using Bradario.PotionMaker.GUI;
using StringTables;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Player
{
    public static partial class Scene
    {
        /// <summary>The server's client wakes first: the mailbox sends through it.</summary>
        private static void Network()
        {
            Inactive("NetworkService", null).AddComponent<NetworkService>().gameObject.SetActive(true);
            Inactive("MailboxSystem", null).AddComponent<MailboxSystem>().gameObject.SetActive(true);
        }

        private static void NetworkOpeners(Transform menu, Transform holder)
        {
            GameObject coupon = Prefab(typeof(CouponGUI), holder);
            // The confirm button's image, which the coupon screen greys while the player has no id.
            GameObject confirm = Inactive("confirmButton", coupon.transform);
            confirm.AddComponent<UnityEngine.UI.Image>();
            coupon.GetComponent<CouponGUI>().confirmButton = confirm.AddComponent<UnityEngine.UI.Button>();
            confirm.SetActive(true);
            Opener(menu, "Coupon", () => Dialogs.ShowPrefabDialog(coupon));
            Inactive("DailySave", menu).AddComponent<DailySaveGUI>().gameObject.SetActive(true);
        }
    }
}
