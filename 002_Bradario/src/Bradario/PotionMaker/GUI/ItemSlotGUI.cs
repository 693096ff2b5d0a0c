/*
 * Item slot that shows an item's icon with an optional level label, name and star. Any of the
 * optional parts can be left unassigned. Pressing the slot plays a short rotation "jingle" on the
 * icon through a CoroutineRunner created in Awake. Display both stores the item, returned by
 * GetItem, and updates the visuals, clearing them for null.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Bradario.PotionMaker.GUI
{
    using App.Engine.Model;
    using Collections;
    using Errors;
    using Model;

    public sealed class ItemSlotGUI : MonoBehaviour, IPointerDownHandler, IEventSystemHandler
    {
        public Galvovia.AssetDictionary icons;

        public Image iconImage;

        public Image levelLabelImage;

        public Galvovia.GUI.SpriteText levelText;

        public Text nameText;

        public Graphic starGraphic;

        /// <summary>
        /// The curve is sampled over the jingle's progress, and its output is scaled by
        /// jingleAmount to give the rotation in degrees.
        /// </summary>
        public AnimationCurve jingleCurve;

        public float jingleAmount;

        private CoroutineRunner jingleRunner;

        private IPotionItem currentItem;

        public IPotionItem GetItem()
        {
            return this.currentItem;
        }

        private void SetItem(IPotionItem value)
        {
            this.currentItem = value;
        }

        [Lifecycle]
        private void Awake()
        {
            this.jingleRunner = new CoroutineRunner(this);
        }

        public void ShowItem(IPotionItem item)
        {
            // Same as Display with no star.
            this.Display(item, false);
        }

        public void Display(IPotionItem item, bool showStar)
        {
            this.SetItem(item);
            if (item != null)
            {
                // The icon is the sprite stored under the item's key, shown at its native size.
                this.iconImage.sprite = (Sprite)this.icons[item.Key];
                this.iconImage.SetNativeSize();
                this.iconImage.enabled = true;

                // The level shows only when levelText is assigned and the item is Equipment. In
                // that branch the label image is shown without a null check. Otherwise the label
                // is hidden if it exists.
                if (this.levelText != null && item is Equipment)
                {
                    this.levelText.SetText(((Equipment)item).Level.ToString());
                    levelLabelImage.gameObject.SetActive(true);
                }
                else if (this.levelLabelImage != null)
                {
                    this.levelLabelImage.gameObject.SetActive(false);
                }

                if (this.nameText != null)
                {
                    // This cast means any slot with nameText assigned must be given Costume items.
                    this.nameText.text = ((Costume)item).GetName();
                }

                if (this.starGraphic != null)
                    this.starGraphic.enabled = showStar;
            }
            else
            {
                // For a null item, the icon is disabled and each assigned optional part is hidden
                // or emptied.
                this.iconImage.enabled = false;
                if (this.levelLabelImage != null)
                    this.levelLabelImage.gameObject.SetActive(false);

                if (this.levelText != null)
                    this.levelText.SetText(string.Empty);

                if (this.nameText != null)
                    this.nameText.text = string.Empty;

                if (this.starGraphic != null)
                    this.starGraphic.enabled = false;
            }
        }

        public void OnPointerDown(UnityEngine.EventSystems.PointerEventData eventData)
        {
            this.PlayJingle();
        }

        public void PlayJingle()
        {
            this.jingleRunner.Start(this.Jingle());
        }

        /// <summary>
        /// Runs for 0.2 seconds, rotating the icon about Z each frame. It then restores the
        /// rotation to identity, so the icon always ends upright.
        /// </summary>
        private IEnumerator Jingle()
        {
            RectTransform iconTransform = this.iconImage.rectTransform;
            Timer timer = new Timer(0.2f);
            while (timer.IsRunning())
            {
                float angle = this.jingleCurve.Evaluate(timer.GetProgress()) * this.jingleAmount;
                iconTransform.localRotation = Quaternion.Euler(0.0f, 0.0f, angle);
                yield return null;
            }
            iconTransform.localRotation = Quaternion.identity;
        }
    }
}
