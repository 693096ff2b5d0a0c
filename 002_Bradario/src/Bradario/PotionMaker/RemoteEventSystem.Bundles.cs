using System;
using System.Collections;
using System.IO;
using UnityEngine;
using Bindings;
using Bradario.PotionMaker.GUI;

namespace Bradario.PotionMaker
{
    public sealed partial class RemoteEventSystem
    {
        /// <summary>
        /// Where the game fetches bundles from is not part of the source. The setting
        /// EVENT_BUNDLES names a folder of this machine holding one folder per bundle.
        /// </summary>
        private static string BundleFolder
        {
            get { return Environment.GetEnvironmentVariable("EVENT_BUNDLES") ?? string.Empty; }
        }

        /// <summary>
        /// The slot names of the last load; null before the first, so the slots stored at start
        /// load at once.
        /// </summary>
        private string[] shownSlots;

        /// <summary>
        /// A slot whose name changed since the last load is new: its button shows the new-event
        /// sprite and its bundle loads when the player opens it. Other slots load their bundle
        /// now, one a frame. An empty slot is skipped.
        /// </summary>
        private IEnumerator LoadBundles()
        {
            string[] slots = ReadSlots();
            for (int i = 0; i < slots.Length; i++)
            {
                if (string.IsNullOrEmpty(slots[i]))
                {
                    continue;
                }
                if (shownSlots != null && string.CompareOrdinal(shownSlots[i], slots[i]) != 0)
                {
                    RemoteEventButtonGUI.ShowEventForSlot(i, slots[i]);
                }
                else
                {
                    LoadBundle(slots[i]);
                }
                yield return null;
            }
            shownSlots = slots;
        }

        /// <summary>
        /// Loads the named bundle once, registers its offer and shows it on its slot's button
        /// while its window is open. Null when there is no such bundle.
        /// </summary>
        public TimedOffer LoadBundle(string name)
        {
            AssetBundle bundle;
            if (!eventFiles.TryGetValue(name, out bundle))
            {
                bundle = AssetBundle.LoadFromFile(Path.Combine(BundleFolder, name));
                if (bundle == null)
                {
                    return null;
                }
                eventFiles[name] = bundle;
            }
            TimedOffer offer = LoadEventData(bundle);
            OfferRegistry.Register(offer);
            if (offer.IsWithinWindow())
            {
                RemoteEventButtonGUI.UpdateSlot(offer);
            }
            return offer;
        }
    }
}
