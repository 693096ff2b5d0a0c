/*
 * Shows one costume as a tile and handles clicks on it. SetCostume stores the costume and draws
 * the tile: the thumbnail for the costume's character and the worn markers. When the costume
 * cannot be worn yet, the tile also shows a grey thumbnail and one of two requirement panels with
 * its ticket or ruby price. A click puts on a wearable costume. Otherwise it checks the ticket and
 * then the ruby balance, opening either a failure box that offers the in-app products dialog or a
 * confirmation box. Result 0 from the confirmation box buys the costume, redraws the tile, plays a
 * sound and saves.
 */
using App.Engine.Events;
using App.Engine.Model;
using Bindings;
using Callbacks;
using Collections;
using Errors;
using Galvovia;
using StringTables;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Bradario.PotionMaker.GUI
{
    public sealed class CostumeGUI : MonoBehaviour, IPointerClickHandler
    {
        public AssetDictionary pioThumbnails;
        public AssetDictionary tiaThumbnails;
        public GameObject wornImageObject;
        public GameObject wornTextObject;
        public GameObject requirement1Object;
        public GameObject requirement2Object;
        public Image thumbnailImage;
        public Text nameText;
        public Text requiredStarText;
        public Image costIconImage1;
        public Image costIconImage2;
        public Text costText1;
        public Text costText2;
        public Sprite ticketIcon;
        public Sprite rubyIcon;
        public AudioClip purchasedAudioClip;

        /// <summary>
        /// Grey at a quarter of full brightness with alpha 1. It is multiplied into the thumbnail
        /// to mark a costume that cannot be worn.
        /// </summary>
        private readonly static Color disabledColor = new Color(0.25f, 0.25f, 0.25f);

        /// <summary>
        /// Set through SetCostume. UpdateView, the click handler and the purchase steps all read
        /// it, so it must be set before the tile is drawn or clicked.
        /// </summary>
        public CostumeReward Costume { get; private set; }

        public void SetCostume(CostumeReward costume)
        {
            this.Costume = costume;
            this.UpdateView();
        }

        private void UpdateView()
        {
            // The thumbnail set is picked by the costume's character, then indexed by the
            // costume's thumbnail key and cast to Sprite.
            var thumbnails = this.GetThumbnails(this.Costume.GetCharacter());
            this.thumbnailImage.sprite = (Sprite)thumbnails[this.Costume.thumbnailKey];
            this.nameText.text = ((Costume)this.Costume).GetName();

            var city = SessionManager.Instance().State();
            // Worn means the current costume is this same CostumeReward.
            var worn = (city.CurrentCostume == this.Costume);
            this.wornImageObject.gameObject.SetActive(worn);
            this.wornTextObject.gameObject.SetActive(worn);

            if (city.CanWearCostume(this.Costume))
            {
                this.thumbnailImage.color = Color.white;
                this.requirement1Object.SetActive(false);
                this.requirement2Object.SetActive(false);
            }
            else
            {
                this.thumbnailImage.color = CostumeGUI.disabledColor;

                Image costIconImage = null;
                Text costText = null;
                // Panel 1, with the star text, is used when the maxed-potion count reaches the
                // required stars; for example, 4 required and 5 maxed. With 6 required it is panel
                // 2. The cost below goes into the chosen panel's icon and text.
                if (this.Costume.RequiredStars <= city.Stats.CountMaxedPotions())
                {
                    this.requirement1Object.SetActive(true);
                    this.requirement2Object.SetActive(false);
                    this.requiredStarText.text = string.Format(StringTable.GetCachedString494(), this.Costume.RequiredStars.ToString(StringTable.GetString256()));
                    costIconImage = this.costIconImage1;
                    costText = this.costText1;
                }
                else
                {
                    this.requirement1Object.SetActive(false);
                    this.requirement2Object.SetActive(true);
                    costIconImage = this.costIconImage2;
                    costText = this.costText2;
                }

                // Tickets take precedence, so a costume with both prices shows only the ticket
                // price.
                if (this.Costume.TicketPrice > 0)
                {
                    costIconImage.sprite = this.ticketIcon;
                    costText.text = string.Format(StringTable.GetCachedString494(), this.Costume.TicketPrice.ToString(StringTable.GetString256()));
                }
                else if (this.Costume.RubyPrice > 0)
                {
                    costIconImage.sprite = this.rubyIcon;
                    costText.text = string.Format(StringTable.GetCachedString494(), this.Costume.RubyPrice.ToString(StringTable.GetString256()));
                }
                else
                {
                    // With neither price, the icon is cleared and a fixed text is shown.
                    costIconImage.sprite = null;
                    costText.text = StringTable.GetString150();
                    costText.color = Color.red;
                }
                costIconImage.SetNativeSize();

                // Tickets is checked as the ticket balance and Rubies as the ruby
                // balance. A zero cost always passes, so only a short balance turns the text red.
                if (city.Tickets >= this.Costume.TicketPrice && city.Rubies >= this.Costume.RubyPrice)
                {
                    // This check runs after the branches above and sets the color of both cost
                    // texts, so it decides the final color, even over the red set when no price is
                    // given. For example, 5 tickets against a price of 8 turns both texts red.
                    this.costText1.color = Palette.White;
                    this.costText2.color = Palette.White;
                }
                else
                {
                    this.costText1.color = Palette.Red;
                    this.costText2.color = Palette.Red;
                }
            }
        }

        public void OnPointerClick(UnityEngine.EventSystems.PointerEventData data)
        {
            var city = SessionManager.Instance().State();
            // A wearable costume is simply put on and the costume dialogs close; nothing is
            // bought.
            if (city.CanWearCostume(this.Costume))
            {
                city.SetCostume(this.Costume);
                Dialogs.CloseCostumesDialogs();
            }
            else
            {
                // Balances are checked before any confirmation, tickets first. A costume the
                // player is short of in both currencies therefore shows only the ticket failure
                // box.
                if (city.Tickets < this.Costume.TicketPrice)
                {
                    this.PurchaseFailedByTicket(city, new IntRangeException(city.Tickets, this.Costume.TicketPrice));
                    return;
                }
                
                if (city.Rubies < this.Costume.RubyPrice)
                {
                    this.PurchaseFailedByRuby(city, new CountException(city.Rubies, this.Costume.RubyPrice));
                    return;
                }

                string costText;
                // The price line names only one currency, tickets before rubies, matching the
                // tile. With neither price it is empty.
                if (this.Costume.TicketPrice > 0)
                {
                    costText = Localizer.Format(StringTable.GetCachedString495(), this.Costume.TicketPrice);
                }
                else if (this.Costume.RubyPrice > 0)
                {
                    costText = Localizer.Format(StringTable.GetCachedString496(), this.Costume.RubyPrice);
                }
                else
                {
                    costText = string.Empty;
                }

                Action<int> action = OnPurchaseDialogEnded;
                // Result 0 from this box leads to Purchase through OnPurchaseDialogEnded.
                Dialogs.ShowMessageBoxWithButtons(Localizer.Get(StringTable.GetCachedString497()), Localizer.Format(StringTable.GetCachedString498(), ((Costume)this.Costume).GetName(), costText), Localizer.Get(StringTable.GetCachedString499()), Localizer.Get(StringTable.GetCachedString500()), Direction.Up, Direction.Down, action);
            }
        }

        private void Purchase()
        {
            var city = SessionManager.Instance().State();
            // The view refresh, sound and save only happen if BuyCostume does not throw. The ticket
            // and ruby failures are caught ahead of the general GameException handler.
            try
            {
                city.BuyCostume(this.Costume);
                // Redrawing after the purchase updates the worn markers, color and price panels to
                // the new city state.
                this.UpdateView();
                Sound2D.Play(this.purchasedAudioClip);
                // Saved at once, so a completed purchase is stored right away.
                GameSystem.GetInstance().SaveNow();
            }
            catch (IntRangeException e1)
            {
                this.PurchaseFailedByTicket(city, e1);
            }
            catch (CountException e2)
            {
                this.PurchaseFailedByRuby(city, e2);
            }
            catch (GameException e)
            {
                Dialogs.ShowNotice(e);
            }
        }

        private void PurchaseFailedByTicket(CityModel city, IntRangeException exception)
        {
            Action<int> action;
            // The ticket failure box has two wordings, chosen by the same star test as the tile's
            // requirement panels. Both use the same buttons and lead to the in-app products dialog
            // on result 0.
            if (this.Costume.RequiredStars <= city.Stats.CountMaxedPotions())
            {
                action = OnPurchaseFailedDialogEnded1;
                Dialogs.ShowMessageBoxWithButtons(Localizer.Get(StringTable.GetCachedString501()), Localizer.Get(StringTable.GetCachedString502()), Localizer.Get(StringTable.GetCachedString503()), Localizer.Get(StringTable.GetCachedString488()), Direction.Up, Direction.Down, action);
            }
            else
            {
                action = OnPurchaseFailedDialogEnded2;
                Dialogs.ShowMessageBoxWithButtons(Localizer.Get(StringTable.GetCachedString504()), Localizer.Get(StringTable.GetCachedString505()), Localizer.Get(StringTable.GetCachedString503()), Localizer.Get(StringTable.GetCachedString488()), Direction.Up, Direction.Down, action);
            }
        }

        private void PurchaseFailedByRuby(CityModel city, CountException exception)
        {
            Action<int> action;
            // Same choice as for tickets, with the ruby wordings.
            if (this.Costume.RequiredStars <= city.Stats.CountMaxedPotions())
            {
                action = OnPurchaseFailedDialogEnded3;
                Dialogs.ShowMessageBoxWithButtons(Localizer.Get(StringTable.GetCachedString506()), Localizer.Get(StringTable.GetCachedString507()), Localizer.Get(StringTable.GetCachedString503()), Localizer.Get(StringTable.GetCachedString488()), Direction.Up, Direction.Down, action);
            }
            else
            {
                action = OnPurchaseFailedDialogEnded4;
                Dialogs.ShowMessageBoxWithButtons(Localizer.Get(StringTable.GetCachedString508()), Localizer.Get(StringTable.GetCachedString509()), Localizer.Get(StringTable.GetCachedString503()), Localizer.Get(StringTable.GetCachedString488()), Direction.Up, Direction.Down, action);
            }
        }

        private AssetDictionary GetThumbnails(Character protagonist)
        {
            // Only a character whose name equals this string gets the pio set. Any other name gets
            // the tia set.
            if (protagonist.Name == StringTable.GetCachedString428())
            {
                return this.pioThumbnails;
            }

            return this.tiaThumbnails;
        }

        private void OnPurchaseDialogEnded(int result)
        {
            // Any other result closes the box without buying.
            if (result == 0)
            {
                this.Purchase();
            }
        }

        /// <summary>
        /// All four failure callbacks behave alike: result 0 opens the in-app products dialog, and any other
        /// result does nothing.
        /// </summary>
        private static void OnPurchaseFailedDialogEnded1(int result)
        {
            if (result == 0)
            {
                Dialogs.ShowInAppProductsDialog();
            }
        }

        private static void OnPurchaseFailedDialogEnded2(int result)
        {
            if (result == 0)
            {
                Dialogs.ShowInAppProductsDialog();
            }
        }

        private static void OnPurchaseFailedDialogEnded3(int result)
        {
            if (result == 0)
            {
                Dialogs.ShowInAppProductsDialog();
            }
        }

        private static void OnPurchaseFailedDialogEnded4(int result)
        {
            if (result == 0)
            {
                Dialogs.ShowInAppProductsDialog();
            }
        }
    }
}
