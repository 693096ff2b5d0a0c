/*
 * Costume list dialog that follows the city's ticket and ruby balances while enabled and fills its
 * container through the Populate coroutine. Balance events only set new targets on two animated
 * values. Update advances those values each frame and rewrites a text only when its value reports
 * a change. OnEnable collects the reward ids of every timed offer before starting Populate.
 * OnDisable unsubscribes and destroys the container's children, so each enable rebuilds the list
 * from current data.
 */
using Bindings;
using Collections;
using Errors;
using StringTables;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Bradario.PotionMaker.GUI
{
    public sealed partial class CostumesGUI : DialogBase
    {
        public GameObject costumePrefab;
        public Text starText;
        public Text ticketText;
        public Text rubyText;
        public RectTransform containerTransform;

        private AnimatedValue ticketNumberChanger;
        private AnimatedValue rubyNumberChanger;
        /// <summary>
        /// Rebuilt on each enable from the current offers. A HashSet keeps an id shared by several
        /// offers only once.
        /// </summary>
        private HashSet<int> offerCostumeIds;

        [Lifecycle]
        protected override void OnEnable()
        {
            base.OnEnable();

            var city = SessionManager.Instance().State();
            city.TicketsIncreased += this.OnTicketCountChanged;
            city.TicketsDecreased += this.OnTicketCountChanged;
            city.RubiesIncreased += this.OnRubyCountChanged;
            city.RubiesDecreased += this.OnRubyCountChanged;

            this.offerCostumeIds = new HashSet<int>();
            foreach (TimedOffer offer in OfferRegistry.GetAll())
            {
                this.offerCostumeIds.Add(offer.FirstRewardId);
                this.offerCostumeIds.Add(offer.FinalRewardId);
            }
            base.StartCoroutine(this.Populate());
        }

        [Lifecycle]
        protected override void OnDisable()
        {
            base.OnDisable();

            var city = SessionManager.Instance().State();
            city.RubiesIncreased -= this.OnRubyCountChanged;
            city.RubiesDecreased -= this.OnRubyCountChanged;
            city.TicketsIncreased -= this.OnTicketCountChanged;
            city.TicketsDecreased -= this.OnTicketCountChanged;

            // Clearing the tiles here leaves the container empty for the next enable's Populate.
            EffectUtility.DestroyChildren(this.containerTransform);
        }

        [Lifecycle]
        private void Update()
        {
            var deltaTime = Time.deltaTime;
            if (this.ticketNumberChanger.Update(deltaTime))
            {
                this.ticketText.text = this.ticketNumberChanger.GetValue().ToString(StringTable.GetString256());
            }
            if (this.rubyNumberChanger.Update(deltaTime))
            {
                this.rubyText.text = this.rubyNumberChanger.GetValue().ToString(StringTable.GetString256());
            }
        }

        private void OnTicketCountChanged(object sender, EventArgs args)
        {
            // Reads the current balance rather than the event arguments, so increases and
            // decreases share one handler.
            this.ticketNumberChanger.SetValue(SessionManager.Instance().State().Tickets);
        }

        private void OnRubyCountChanged(object sender, EventArgs args)
        {
            this.rubyNumberChanger.SetValue(SessionManager.Instance().State().Rubies);
        }

        private int GetSortKey(CostumeReward costume)
        {
            if (this.offerCostumeIds.Contains(costume.Id))
            {
                // Offer costumes get a negated order; for example, sortOrder 5 becomes -5, while
                // other costumes keep theirs. An ascending sort on this key would therefore put
                // offer costumes with positive orders ahead of the rest.
                return -costume.sortOrder;
            }
            return costume.sortOrder;
        }
    }
}
