using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using App.Billing;
using App.Engine.Events;
using Bradario.PotionMaker.GUI;
using StringTables;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    /// <summary>
    /// The in-app shop and the billing jobs, in the scene the Player builds; the stores answer unpaid
    /// unless a test asks for a paid answer.
    /// </summary>
    public class BillingTests
    {
        /// <summary>A first start past the tutorial.</summary>
        private static void Start()
        {
            // The scene is built last, from the engine and game state set up by the two calls
            // before it.
            Fixtures.FreshEngine();
            Fixtures.NewGamePastTutorial();
            Fixtures.BuildScene();
        }

        private static void Tap(string path)
        {
            // Run must answer null for a tap, so a path that fails stops the test at this tap
            // rather than at a later assert.
            Assert.Null(Player.Program.Run("tap " + path));
        }

        private static StoreProduct Product(string id)
        {
            // First throws when no product has the id, so a renamed product fails the test here.
            return Store.GetProducts().First(product => product.Id() == id);
        }

        [Fact]
        public void TheHeaderOpensTheShopWithARowPerProduct()
        {
            Start();
            Tap("Canvas/" + StringTable.StringAt754());
            // The header tap brings up a message box, and its first button leads on to the shop.
            Tap("Canvas/Dialogs/MessageBoxGUI/firstButton");

            InAppProductsGUI shop = Object.FindObjectOfType<InAppProductsGUI>();
            InAppProductGUI[] rows = shop.itemContainer.GetComponentsInChildren<InAppProductGUI>();
            // Rows must match the store's products one for one and in the same order, by title and
            // by price text.
            Assert.Equal(Store.GetProducts().Select(p => p.Title()), rows.Select(row => row.nameText.text));
            Assert.Equal(Store.GetProducts().Select(p => p.Price()), rows.Select(row => row.priceText.text));
            // With three products, the first two rows are cloned from the Item template and the
            // third from the Package template, which gives these names.
            Assert.Equal(new[] { "Item(Clone)", "Item(Clone)", "Package(Clone)" }, rows.Select(row => row.name));
        }

        [Fact]
        public void TheShopClosesWhenBillingIsNotReady()
        {
            Start();
            // Clears BillingFacade's private static field flow by reflection, which this test uses
            // to make billing not ready; if the field is renamed, GetField returns null and this
            // line throws.
            typeof(BillingFacade).GetField("flow", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            Dialogs.ShowInAppProductsDialog();
            // One frame lets the dialog fill in, and with no flow it gets no rows.
            Engine.Step(Player.Program.Frame);
            Assert.Empty(Object.FindObjectOfType<InAppProductsGUI>().itemContainer.GetComponentsInChildren<InAppProductGUI>());

            // The message box's first button is what closes the dialog here, so afterwards nothing
            // is showing.
            Tap("Canvas/Dialogs/MessageBoxGUI/firstButton");
            Assert.False(Dialogs.IsShowing());
        }

        [Fact]
        public void BuyingIsUnpaidUnlessATestPays()
        {
            Start();
            StoreProduct pouch = Product("rubies.small");
            int cancelled = 0, recorded = 0;
            Action<StoreProduct> onCancelled = product => cancelled++;
            Action<ProductRecord> onRecorded = record => recorded++;
            BillingFacade.SubscribeProductCancelled(onCancelled);
            BillingFacade.SubscribePurchaseRecorded(onRecorded);
            try
            {
                Dialogs.ShowInAppProductsDialog();
                Engine.Step(Player.Program.Frame);
                // The first Item clone is the row of the first product, rubies.small, because rows
                // follow the order of Store.GetProducts.
                string row = "Canvas/Dialogs/InAppProductsGUI/Items/Item(Clone)/purchaseButton";
                Tap(row);
                // An unpaid answer raises the cancelled event once, records no purchase and leaves
                // the gems balance at 0.
                Assert.Equal(1, cancelled);
                Assert.Equal(0, BillingFacade.GetPurchaseCount(pouch.Id()));
                Assert.Equal(0m, BillingFacade.GetPrice("gems"));

                // A paid answer is armed before the second tap on the same row, which then records
                // one purchase and adds 10 gems.
                PurchaseProcessor.AnswerNextPurchasePaid();
                Tap(row);
                Assert.Equal(1, recorded);
                Assert.Equal(1, BillingFacade.GetPurchaseState(pouch));
                Assert.Equal(10m, BillingFacade.GetPrice("gems"));
                Assert.Equal(new[] { pouch }, BillingFacade.GetPurchasedProducts());
            }
            finally
            {
                BillingFacade.UnsubscribeProductCancelled(onCancelled);
                BillingFacade.UnsubscribePurchaseRecorded(onRecorded);
            }
        }

        [Fact]
        public void RestoreReloadAndTheWallet()
        {
            Start();
            bool? restored = null;
            Action<bool> onRestored = succeeded => restored = succeeded;
            BillingFacade.SubscribeTransactionsRestored(onRestored);
            try
            {
                PurchaseProcessor.AnswerNextPurchasePaid();
                BillingFacade.InitiatePurchase("starter.pack");
                // The restored flag is already set when RestorePurchases returns, with no frame
                // stepped in between.
                BillingFacade.RestorePurchases();
                Assert.True(restored);
                // Purchases survive a reload: the starter pack still counts 1, and rubies.small,
                // never bought here, counts 0.
                BillingFacade.ReloadPurchases();
                Assert.True(BillingFacade.IsReady());
                Assert.Equal(1, BillingFacade.GetPurchaseCount("starter.pack"));
                Assert.Equal(0, BillingFacade.GetPurchaseCount("rubies.small"));

                // The pack gives 50 gems; after SetBalance of 5 the test expects 55 to be
                // consumable in one go, which leaves 0, so a further 1 is refused.
                Assert.Equal(50m, BillingFacade.GetPrice("gems"));
                BillingFacade.SetBalance("gems", 5m);
                Assert.True(BillingFacade.TryConsume("gems", 55m));
                Assert.False(BillingFacade.TryConsume("gems", 1m));
                Assert.Equal(0m, BillingFacade.GetPrice("gems"));
            }
            finally
            {
                BillingFacade.UnsubscribeTransactionsRestored(onRestored);
            }
        }

        /// <summary>A content folder holding one archive, named by the setting the engine's web request reads.</summary>
        private static string Content(string archive, string entry)
        {
            // A GUID in the folder name keeps each call's archive apart from earlier tests; the
            // "N" format has no dashes.
            string folder = Path.Combine(Path.GetTempPath(), "game-content-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("PLAYER_CONTENT", folder);
            using (ZipArchive zip = ZipFile.Open(Path.Combine(folder, archive), ZipArchiveMode.Create))
            {
                using (StreamWriter writer = new StreamWriter(zip.CreateEntry(entry).Open()))
                {
                    // Every archive holds one entry with the text "content", and its entry name
                    // may be any relative path, including one that climbs out of the folder.
                    writer.Write("content");
                }
            }
            return folder;
        }

        [Fact]
        public void APurchasedProductsContentIsDownloadedFoundAndDeleted()
        {
            Start();
            StoreProduct pack = Product("starter.pack");
            Content(pack.ContentUrl(), "readme.txt");
            string refused = null, done = null;
            Action<string, string> onFailed = (id, message) => refused = id;
            Action<string, DirectoryInfo> onDone = (id, folder) => done = id;
            BillingFacade.SubscribeDownloadFailed(onFailed);
            BillingFacade.SubscribeDownloadCompleted(onDone);
            try
            {
                // Queueing before the product is bought is refused at once: the failed event names
                // the product and nothing stays queued.
                BillingFacade.QueueDownload(pack.Id(), pack);
                Assert.Equal(pack.Id(), refused);
                Assert.False(BillingFacade.IsDownloadQueued(pack.Id()));

                PurchaseProcessor.AnswerNextPurchasePaid();
                BillingFacade.InitiatePurchase(pack);
                BillingFacade.QueueDownload(pack.Id(), pack);
                Assert.True(BillingFacade.IsDownloadQueued(pack.Id()));
                // The download completes only while frames run, not inside QueueDownload, so it is
                // still queued until this point.
                Engine.Run(0.5f, Player.Program.Frame);
                Assert.Equal(pack.Id(), done);
                Assert.False(BillingFacade.IsDownloadQueued(pack.Id()));
                Assert.True(BillingFacade.IsDownloaded(pack.Id()));
                Assert.True(File.Exists(Path.Combine(BillingFacade.GetDownloadDirectory(pack).FullName, "readme.txt")));

                BillingFacade.DeleteDownload(pack.Id());
                Assert.False(BillingFacade.IsDownloaded(pack.Id()));
            }
            finally
            {
                BillingFacade.UnsubscribeDownloadFailed(onFailed);
                BillingFacade.UnsubscribeDownloadCompleted(onDone);
            }
        }

        [Fact]
        public void AnArchiveLeavingItsFolderIsRefused()
        {
            Start();
            StoreProduct pack = Product("starter.pack");
            // The entry name climbs two folders up from wherever the archive is extracted.
            string content = Content(pack.ContentUrl(), "../../escaped.txt");
            PurchaseProcessor.AnswerNextPurchasePaid();
            BillingFacade.InitiatePurchase(pack);
            BillingFacade.QueueDownload(pack.Id(), pack);
            Engine.Run(0.5f, Player.Program.Frame);

            // A refused archive leaves nothing behind: not downloaded, no longer queued, no
            // content folder for the product.
            Assert.False(BillingFacade.IsDownloaded(pack.Id()));
            Assert.False(BillingFacade.IsDownloadQueued(pack.Id()));
            Assert.False(Directory.Exists(BillingFacade.GetContentPath(pack.Id())));
            // Searching all of persistentDataPath catches an escaped entry wherever it landed
            // under the game's data folder.
            Assert.Empty(Directory.GetFiles(Application.persistentDataPath, "escaped.txt", SearchOption.AllDirectories));
        }

        [Fact]
        public void AStoreErrorCodeHasItsText()
        {
            // The strings come from a JSON fixture file, not from the running game, so this test
            // needs no Start.
            var strings = new LocalizedStrings(File.ReadAllText(Path.Combine(Fixtures.Resources, "billing-strings.json")));
            string text = strings.Localize(ChoiceKind.Option5);
            // The expected text nests the store's message and the error code's own line, in that
            // order, into the outer format string.
            Assert.Equal(string.Format(StringTable.GetString58(), "The store reported error 5.", string.Format(StringTable.GetString57(), ChoiceKind.Option5)), text);
        }
    }
}
