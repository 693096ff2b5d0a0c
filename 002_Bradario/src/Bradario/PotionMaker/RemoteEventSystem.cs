/*
 * Keeps SlotCount (4) event slots persisted as a JSON string array in PlayerPrefs. When the
 * mailbox finishes loading, notice mails write their payloads into the slots they name, and only
 * if something changed are the slots saved and Refresh called to restart LoadBundles on the
 * coroutine runner. Crop changes in the session state advance matching General offers from
 * OfferRegistry. LoadEventData turns a bundle's JSON text asset into a TimedOffer. OnDestroy
 * unloads every bundle in eventFiles and removes both subscriptions made in Awake.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using App.Engine.Events;
using App.Engine.Model;
using Bindings;
using Collections;
using StringTables;

namespace Bradario.PotionMaker
{
    public sealed partial class RemoteEventSystem : ServiceLocator<RemoteEventSystem>
    {
        /// <summary>
        /// PlayerPrefs key for the slot array, decoded once when the class is initialized.
        /// </summary>
        private readonly static string SlotsKey = TextCodec.Decode(StringTable.GetCachedString704());
        private readonly static int SlotCount = 4;

        /// <summary>
        /// Always returns SlotCount entries. An empty or missing pref gives all nulls, and a
        /// shorter array leaves the remaining entries null. The stored array must not hold more
        /// than SlotCount elements.
        /// </summary>
        private static string[] ReadSlots()
        {
            var results = new string[SlotCount];
            var json = PlayerPrefs.GetString(SlotsKey);
            if(!string.IsNullOrEmpty(json))
            {
                int index = 0;
                foreach(JsonValue item in JsonValue.Parse(json).Elements())
                {
                    results[index++] = (string)item;
                }
            }
            return results;
        }
        private static void WriteSlots(string[] slots)
        {
            // A null array deletes the key, which ReadSlots then reads back as all-null slots.
            if(slots != null)
            {
                // Null entries are written as empty strings by ToJsonValue, so they read back as
                // empty rather than null.
                PlayerPrefs.SetString(SlotsKey, new JsonValue(from i in slots select ToJsonValue(i)).ToString());
            }
            else
            {
                PlayerPrefs.DeleteKey(SlotsKey);
            }
            // Save runs on both branches, so the change is flushed to disk right away.
            PlayerPrefs.Save();
        }

        public void AddChangedListener(EventHandler value) { changed += value; }
        public void RemoveChangedListener(EventHandler value) { changed -= value; }
        
        /// <summary>
        /// Bundles keyed by string, created with capacity SlotCount; OnDestroy unloads every value
        /// together with its loaded objects.
        /// </summary>
        private Dictionary<string, AssetBundle> eventFiles;
        private CoroutineRunner bundleLoader;
        private EventHandler changed;

        [Lifecycle]
        protected override void Awake()
        {
            base.Awake();
            // eventFiles and bundleLoader are created here, before Start calls Refresh, which
            // needs bundleLoader.
            eventFiles = new Dictionary<string, AssetBundle>(SlotCount);
            bundleLoader = new CoroutineRunner(this);
            // Both subscriptions are on objects that outlive this component, a static event and
            // the session state, so OnDestroy has to remove them.
            MailboxSystem.Loaded += OnMailboxLoaded;
            SessionManager.Instance().State().Zones.Changed(OnCropChanged);
        }
        [Lifecycle]
        private void Start()
        {
            Refresh();
        }
        [Lifecycle]
        protected override void OnDestroy()
        {
            base.OnDestroy();
            foreach(var bundle in eventFiles.Values)
            {
                // Unload(true) also destroys objects already loaded from the bundle, including any
                // still referenced elsewhere.
                bundle.Unload(true);
            }
            bundleLoader.Stop();
            MailboxSystem.Loaded -= OnMailboxLoaded;
            SessionManager.Instance().State().Zones.RemoveChanged(OnCropChanged);
        }

        public void Refresh() { bundleLoader.Start(LoadBundles()); }
        public static string FormatLabel(string signature, out int databaseID)
        {
            // databaseID is always set to 15, whatever the signature.
            databaseID = 15;
            // The signature is inserted into a string-table format string, and the result is
            // passed to Localizer.WithPrefix.
            return Callbacks.Localizer.WithPrefix(string.Format(StringTable.GetCachedString705(), signature));
        }
        /// <summary>
        /// Copies each notification mail's payload into the slot its Slot names. Slots outside
        /// 0..SlotCount-1 are skipped, and a stored null compares as empty. Slots are saved and
        /// bundles reloaded only when at least one slot differs.
        /// </summary>
        private void OnMailboxLoaded(object sender, EventArgs e)
        {
            MailboxSystem mailbox = (MailboxSystem)sender;
            string[] slots = ReadSlots();
            bool anyChanged = false;
            foreach(MailItem item in mailbox.MailItems) {
                if(item.Kind == MailKind.Notice)
                {
                    int index = item.Slot;
                    if(0 <= index && index < slots.Length)
                    {
                        string payload = item.Payload;
                        // Example: slot 2 holds null and a notice for slot 2 carries "", so
                        // nothing changes; a payload "x" replaces it and sets anyChanged. When two
                        // notices name the same slot, the later one in MailItems wins.
                        if(string.CompareOrdinal(slots[index] ?? string.Empty, payload) != 0) {
                            slots[index] = payload;
                            anyChanged = true;
                        }
                    }
                }
            }
            if(anyChanged)
            {
                WriteSlots(slots);
                Refresh();
            }
        }
        /// <summary>
        /// Every TargetIds entry of a General offer that equals the changed crop's definition id
        /// advances that offer by 1 if it is available. An id listed twice advances it twice.
        /// </summary>
        private void OnCropChanged(object sender, CropEventArgs e)
        {
            // The sender must be the SlotCollection whose controller is the CityModel passed to
            // IsAvailable and Advance.
            CityModel city = ((SlotCollection)sender).GetController();
            int definitionId = e.Crop.GetZone().Definition().Id;
            foreach(var offer in OfferRegistry.GetAll())
            {
                if(offer.Kind == Category.General)
                {
                    for(int i = 0; i < offer.TargetIds.Length; i++)
                    {
                        // Availability is checked again before every advance, so a duplicated id
                        // stops advancing once an earlier advance makes the offer unavailable.
                        if(offer.TargetIds[i] == definitionId && offer.IsAvailable(city))
                        {
                            offer.Advance(city, 1);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Reads a fixed-name TextAsset from the bundle and decodes its bytes as UTF-8 JSON. Its
        /// fields are mapped, in constructor order, into a TimedOffer that also keeps the bundle
        /// and the parsed JSON.
        /// </summary>
        public static TimedOffer LoadEventData(AssetBundle assetBundle)
        {
            var json = (TextAsset)assetBundle.LoadAsset(StringTable.GetCachedString706(), typeof(TextAsset));
            var data = JsonValue.Parse(Encoding.UTF8.GetString(json.bytes));

            // The two date fields go through DateTime.Parse, which uses the current culture and
            // throws FormatException on text it cannot read; the enum fields are cast from ints
            // with no range check.
            return new TimedOffer(
                (int)data.GetValue(StringTable.GetString296()),
                (int)data.GetValue(StringTable.GetCachedString707()),
                (Category)(int)data.GetValue(StringTable.GetCachedString708()),
                ToIntArray(data.GetValue(StringTable.GetCachedString709())),
                (int)data.GetValue(StringTable.GetCachedString710()),
                (int)data.GetValue(StringTable.GetCachedString711()),
                (int)data.GetValue(StringTable.GetCachedString712()),
                (int)data.GetValue(StringTable.GetCachedString713()),
                (int)data.GetValue(StringTable.GetCachedString714()),
                DateTime.Parse((string)data.GetValue(StringTable.GetCachedString715())),
                DateTime.Parse((string)data.GetValue(StringTable.GetCachedString716())),
                (Tristate)(int)data.GetValue(StringTable.GetCachedString717()),
                assetBundle,
                ToStringArray(data.GetValue(StringTable.GetCachedString718())),
                ToStringArray(data.GetValue(StringTable.GetCachedString719())),
                ToStringArray(data.GetValue(StringTable.GetCachedString720())),
                ToStringArray(data.GetValue(StringTable.GetCachedString721())),
                ToStringArray(data.GetValue(StringTable.GetCachedString722())),
                ToStringArray(data.GetValue(StringTable.GetCachedString723())),
                ToStringArray(data.GetValue(StringTable.GetCachedString724())),
                ToStringArray(data.GetValue(StringTable.GetCachedString725())),
                ToStringArray(data.GetValue(StringTable.GetCachedString726()), data.GetValue(StringTable.GetCachedString727()), StringTable.StringAt728()),
                ToStringArray(data.GetValue(StringTable.StringAt729())),
                ToStringArray(data.GetValue(StringTable.StringAt730())),
                data
            );
        }
        
        private static int[] ToIntArray(JsonValue data)
        {
            return (from i in data.Elements() select (int)i).ToArray();
        }
        private static string[] ToStringArray(JsonValue data)
        {
            return (from i in data.Elements() select (string)i).ToArray();
        }
        private static string[] ToStringArray(JsonValue data, string fallback)
        {
            var results = ToStringArray(data);
            // Example: [] gives { fallback }, while ["a"] is returned unchanged.
            return results.Length > 0 ? results : new string[] { fallback };
        }
        private static string[] ToStringArray(JsonValue primary, JsonValue secondary, string fallback)
        {
            // The secondary value is used only when the primary is JSON null. For example, a null
            // primary with [] as the secondary gives { fallback }, and a primary [] ignores the
            // secondary and also gives { fallback }.
            return primary.GetKind() != JsonValue.JsonType.Null ? ToStringArray(primary, fallback) : ToStringArray(secondary, fallback);
        }
        private static JsonValue ToJsonValue(string value)
        {
            // Null becomes an empty string, so the stored array never holds JSON null.
            return new JsonValue(value ?? string.Empty);
        }
    }
}
