using System;
using App.Engine.Events;
using App.Engine.Model;
using Bindings;
using Errors;
using UnityEngine;

namespace Bradario.PotionMaker.GUI
{
    /// <summary>
    /// Dialog listing the zones an explorer can be sent to. Choosing a zone opens the confirmation
    /// dialog.
    /// </summary>
    public class ExplorableZonesGUI : DialogBase
    {
        public GameObject explorableZonePrefab;
        public RectTransform zoneContainerTransform;

        /// <summary>
        /// Lists the zones whose prerequisite zone has been explored, in datasheet order.
        /// </summary>
        public void Setup(ItemSlot explorer, ExplorationKind explorationKind)
        {
            SlotCollection zones = SessionManager.Instance().State().Zones;
            foreach (ExplorationZone definition in ZoneCatalog.GetZones())
            {
                if (zones.IsAvailable(definition))
                {
                    GameObject zoneObject = GameObject.Instantiate(explorableZonePrefab);
                    zoneObject.transform.SetParent(zoneContainerTransform, false);
                    zoneObject.GetComponent<ExplorableZoneGUI>().Setup(zones.GetOrCreate(definition), explorer, explorationKind);
                }
            }
        }

        /// <summary>
        /// The running offer whose zones include this one, or null. An offer names its zones in
        /// TargetIds.
        /// </summary>
        public static TimedOffer GetZoneOffer(ExplorationZone definition)
        {
            foreach (TimedOffer offer in OfferRegistry.GetAll())
            {
                if (Array.IndexOf(offer.TargetIds, definition.Id) >= 0)
                {
                    return offer;
                }
            }
            return null;
        }
    }
}
