/*
 * Keeps one fairy object on screen for each selected slot in the session's Fairies collection.
 * Awake subscribes to the selection events and then creates fairies for slots that are already
 * selected. From then on the handlers add or remove fairies as slots change. The fairies list
 * links each spawned behaviour to its slot so that removal can find it.
 */
namespace Bradario.PotionMaker.Fairy
{
    using System.Collections.Generic;

    using Jallelix;
    using UnityEngine;

    using App.Engine.Events;
    using App.Engine.Model;
    using Bindings;
    using Collections;

    public sealed class FairiesBehaviour : MonoBehaviour
    {
        public Galvovia.AssetDictionary fairyPrefabs;

        Transform root;
        List<FairyBehaviour> fairies;

        [Lifecycle]
        void Awake()
        {
            this.root = this.transform;
            this.fairies = new List<FairyBehaviour>();

            // The state is fetched once here, and both handlers stay attached to this CityModel's
            // Fairies collection.
            CityModel state = SessionManager.Instance().State();
            state.Fairies.Selected += this.OnSlotAdded;
            state.Fairies.Deselected += this.OnSlotRemoved;

            foreach (StockSlot slot in state.Fairies)
            {
                if (slot.IsSelected())
                {
                    this.AddFairy(slot);
                }
            }
        }

        void OnSlotAdded(object sender, StockEventArgs args)
        {
            this.AddFairy(args.Slot);
        }

        void OnSlotRemoved(object sender, StockEventArgs args)
        {
            this.RemoveFairy(args.Slot);
        }

        void AddFairy(StockSlot slot)
        {
            // The prefab is looked up by the slot item's AssetKey. Every new fairy gets the same
            // fixed position before it is attached.
            var obj = (GameObject)Object.Instantiate(fairyPrefabs[slot.GetItem().AssetKey]);
            var behaviour = obj.GetComponent<FairyBehaviour>();
            behaviour.SetPosition(new Vector2(267f, -212f));
            behaviour.SetSlot(slot);

            // worldPositionStays is false, so the RectTransform keeps its local values under root
            // instead of being adjusted to hold its world position.
            obj.GetComponent<RectTransform>().SetParent(this.root, false);
            this.fairies.Add(behaviour);
            behaviour.PlayAnimations();
        }

        void RemoveFairy(StockSlot slot)
        {
            for (int i = 0; i < this.fairies.Count; ++i)
            {
                var fairy = this.fairies[i];
                // Matches by reference and removes only the first fairy for the slot. An unknown
                // slot changes nothing. The fairy leaves the list before Remove is called on it.
                if (ReferenceEquals(fairy.GetSlot(), slot))
                {
                    this.fairies.RemoveAt(i);
                    fairy.Remove();
                    break;
                }
            }
        }
    }
}
