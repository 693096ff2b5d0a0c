using System;
using App.Engine.Events;
using App.Engine.Model;
using Bindings;
using Collections;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Bradario.PotionMaker.GUI
{
    /// <summary>
    /// The board of customer cards. Each cell shows a command the city draws; a tap carries it out
    /// and draws the next one in its place.
    /// </summary>
    public sealed class SideboardGUI : MonoBehaviour
    {
        public CardGUI[] cards;

        private EventHandler cardsChanged;

        [Lifecycle]
        private void Start()
        {
            CityModel city = SessionManager.Instance().State();
            foreach (CardGUI card in this.cards)
            {
                card.GetClickedEvent().AddListener(this.OnCardClicked);
                card.ShowCard(city.DrawCommand());
            }
        }

        public void AddCardsChangedListener(EventHandler handler)
        {
            this.cardsChanged += handler;
        }

        private void OnCardClicked(CardGUI card, PointerEventData eventData)
        {
            CityModel city = SessionManager.Instance().State();
            card.GetCard().Execute(city, Command.CommandKind.Primary);
            card.ShowCard(city.DrawCommand());
            if (this.cardsChanged != null)
            {
                this.cardsChanged(this, EventArgs.Empty);
            }
        }
    }
}
