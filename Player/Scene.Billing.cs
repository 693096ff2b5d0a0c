// The shop's rows and the scene's billing object: the billing plug-in's files go among the engine's
// resources, as the asset build would put them, and billing starts with the product sheet's products.
using System;
using System.IO;
using System.Linq;
using App.Billing;
using App.Engine.Events;
using Bradario.PotionMaker.GUI;
using StringTables;
using UnityEngine;

namespace Player
{
    public static partial class Scene
    {
        private static void Billing(string resources, Dialogs dialogs, Transform holder)
        {
            InAppProductsGUI shop = ((GameObject)dialogs.dialogPrefabs[StringTable.GetCachedString512()]).GetComponent<InAppProductsGUI>();
            shop.itemContainer = Inactive("Items", shop.transform);
            shop.itemContainer.SetActive(true);
            shop.itemPrefab = WidgetPrefab("Item", typeof(InAppProductGUI), holder);
            shop.packageItemPrefab = WidgetPrefab("Package", typeof(InAppProductGUI), holder);

            string folder = Path.Combine(Application.persistentDataPath, "Resources");
            Directory.CreateDirectory(folder);
            File.Copy(Path.Combine(resources, "billing.json"), Path.Combine(folder, "billing.json"), true);
            File.Copy(Path.Combine(resources, "billing-strings.json"), Path.Combine(folder, StringTable.GetString34() + ".json"), true);
            Environment.SetEnvironmentVariable("PLAYER_RESOURCES", folder);
            BillingFacade.Initialize(Store.GetProducts().Select(product => new ProductDefinition(product)).ToList());
        }
    }
}
