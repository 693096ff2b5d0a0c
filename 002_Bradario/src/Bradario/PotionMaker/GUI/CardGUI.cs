/*
 * Displays one Command as an icon and reports presses on it. ShowCard takes the sprite from the
 * icons dictionary by the command's Label, or casts Payload() to a Sprite when there is no Label,
 * and it hides the image for a null command. A pointer press greys the icon and raises the clicked
 * event with this card and the event data, and release restores white.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Galvovia;
using UnityEngine.EventSystems;
using App.Engine.Events;
using Collections;

namespace Bradario.PotionMaker.GUI
{
    public class CardGUI : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        [Serializable]
        public class CardClickedEvent : UnityEngine.Events.UnityEvent<CardGUI, PointerEventData> { }

        public AssetDictionary icons;

        public Image iconImage;

		CardClickedEvent clickedEvent;
		Command card;
		GameObject cardObject;
		RectTransform cardRect;

		public Command GetCard() { return this.card; }
		void SetCard(Command value) { this.card = value; }
		public GameObject GetCardObject() { return this.cardObject; }
		void SetCardObject(GameObject value) { this.cardObject = value; }
		public RectTransform GetCardRect() { return this.cardRect; }
		void SetCardRect(RectTransform value) { this.cardRect = value; }

        /// <summary>
        /// The event is created on first request, and OnPointerDown invokes whatever event is
        /// stored. Until this method or SetClickedEvent supplies one, presses raise nothing.
        /// </summary>
        public CardClickedEvent GetClickedEvent()
        {
            if (null == this.clickedEvent)
                this.clickedEvent = new CardClickedEvent();
            return this.clickedEvent;
        }

        public void SetClickedEvent(CardClickedEvent value)
        {
            this.clickedEvent = value;
        }

		#region "Monobehaviour"

		[Lifecycle]
        void Awake()
        {
			this.SetCardObject(this.gameObject);
			// The cast assumes the object has a RectTransform. On a plain Transform it throws
			// InvalidCastException.
			this.SetCardRect((RectTransform)transform);
		}

        #endregion

        public void ShowCard(Command card)
        {
            this.SetCard(card);

            if (null != card)
            {
                if (null != card.Label)
                    this.iconImage.sprite = (Sprite)this.icons[card.Label];
                else
                    this.iconImage.sprite = (Sprite)card.Payload();

                this.iconImage.color = Color.white;
                // SetNativeSize resizes the image to the new sprite, so icons of different sizes
                // keep their own dimensions.
                this.iconImage.SetNativeSize();
                this.iconImage.enabled = true;
            }
            else
            {
                this.iconImage.enabled = false;
            }
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            this.iconImage.color = Color.gray;

            if (null != this.clickedEvent)
                this.clickedEvent.Invoke(this, eventData);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            this.iconImage.color = Color.white;
        }
    }
}
