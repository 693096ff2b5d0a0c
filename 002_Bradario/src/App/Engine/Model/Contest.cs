using System;
using System.IO;
using System.Runtime.CompilerServices;
using App.Engine.Events;
using Bindings;
using Collections;
using Model;

namespace App.Engine.Model
{
    /// <summary>
    /// A client's request for a potion. It stays open (Off) until the potion is delivered, the
    /// time runs out or the player abandons it; then it is Forced, with the outcome Ascending
    /// (delivered), Descending (out of time) or ByName (abandoned). Sending the client exploring
    /// puts an open request in progress (Auto) instead, and it ends delivered when the
    /// exploration is ready.
    /// </summary>
    public sealed class Contest : IBinaryWritable
    {
        private readonly CityModel city;

        private readonly ContestOption option;

        private readonly MissionTemplate template;

        private readonly Equipment equipment;

        private readonly CoinAmount coin;

        private float remaining;

        private SwitchMode state;

        private SortOrder outcome;

        private EventHandler<EventArgsBox<SwitchMode>> stateChanged;

        /// <summary>
        /// A new request for a potion drawn from those orders are drawn from; it must carry at
        /// least that potion's starting amount.
        /// </summary>
        public Contest(CityModel city, ContestOption option, MissionTemplate template)
        {
            this.city = city;
            this.option = option;
            this.template = template;
            Equipment[] potions = Array.FindAll(IdConverter.GetPotions(), potion => ItemRules.IsRegularTier(potion.Tier));
            this.equipment = potions[city.Rng.Next(potions.Length)];
            this.coin = this.equipment.Amount;
            this.remaining = option.TimeLimit;
            this.state = SwitchMode.Off;
            this.outcome = SortOrder.Default;
        }

        /// <summary>
        /// Reads what WriteTo writes. An option no longer known leaves Prototype null, and the city
        /// then drops the contest.
        /// </summary>
        public Contest(CityModel city, BinaryReader reader, SecondTier tier)
        {
            this.city = city;
            this.option = ContestOptionCatalog.FindById(reader.ReadInt32());
            this.template = ExplorerCatalog.FindById(reader.ReadInt32());
            this.equipment = IdConverter.FindByKey(reader.ReadInt32());
            this.coin = BinaryIO.ReadAmount(reader);
            this.remaining = reader.ReadSingle();
            this.state = (SwitchMode)reader.ReadInt32();
            this.outcome = (SortOrder)reader.ReadInt32();
        }

        public ContestOption Prototype()
        {
            return this.option != null && this.template != null && this.equipment != null ? this.option : null;
        }

        public MissionTemplate Template()
        {
            return this.template;
        }

        /// <summary>
        /// The client, as the explorer the city keeps for the template.
        /// </summary>
        public ItemSlot Sender()
        {
            return this.city.Explorers[this.template];
        }

        public Equipment GetEquipment()
        {
            return this.equipment;
        }

        /// <summary>
        /// The amount the potion must carry.
        /// </summary>
        public CoinAmount Coin()
        {
            return this.coin;
        }

        /// <summary>
        /// The number of potions the client asks for: one, taken by Deliver.
        /// </summary>
        public int GetQuantity()
        {
            return 1;
        }

        /// <summary>
        /// The number of potions delivered so far: one once the request ended delivered.
        /// </summary>
        public int GetAmount()
        {
            return this.outcome == SortOrder.Ascending ? this.GetQuantity() : 0;
        }

        public SwitchMode GetState()
        {
            return this.state;
        }

        public SortOrder Outcome
        {
            get { return this.outcome; }
        }

        /// <summary>
        /// Seconds left, or -1 when there is no limit.
        /// </summary>
        public int TimeToExpire()
        {
            return this.option.TimeLimit > 0 ? (int)Math.Ceiling(Math.Max(this.remaining, 0f)) : -1;
        }

        /// <summary>
        /// Seconds until the client's exploration is ready, which ends a request in progress; 0
        /// when the client is not exploring.
        /// </summary>
        public int TimeToExpectedEnd()
        {
            Crop exploration = this.city.Explorations.FindBySoil(this.Sender());
            return exploration != null ? exploration.SecondsToReady() : 0;
        }

        /// <summary>
        /// The coins the client pays on delivery.
        /// </summary>
        public CoinAmount AdjustedRewardCoin()
        {
            return this.template.RewardCoin;
        }

        public int ExpReward()
        {
            return this.option.Experience;
        }

        /// <summary>
        /// Runs the clock of an open request with a time limit; at zero it ends out of time. A
        /// request in progress ends delivered once the client's exploration is ready or gone.
        /// </summary>
        public void Tick(float seconds)
        {
            if (StateExtensions.IsUnset(this.state) && this.option.TimeLimit > 0)
            {
                this.remaining -= seconds;
                if (this.remaining <= 0f)
                {
                    this.Finish(SortOrder.Descending);
                }
            }
            else if (StateExtensions.IsFlagged(this.state))
            {
                Crop exploration = this.city.Explorations.FindBySoil(this.Sender());
                if (exploration == null || exploration.IsReady())
                {
                    this.Deliver(this.equipment, this.coin);
                }
            }
        }

        /// <summary>
        /// The client has been sent exploring: an open request is in progress (Auto) from now on,
        /// and its time limit no longer runs.
        /// </summary>
        public void Advance()
        {
            if (StateExtensions.IsUnset(this.state))
            {
                SwitchMode previous = this.state;
                this.state = SwitchMode.Auto;
                if (this.stateChanged != null)
                {
                    this.stateChanged(this, new EventArgsBox<SwitchMode>(previous, this.state));
                }
            }
        }

        /// <summary>
        /// True for an open request and a job on its potion, at its level or above, carrying at
        /// least the amount asked.
        /// </summary>
        public bool IsQualified(Equipment source, CoinAmount amount)
        {
            return StateExtensions.IsUnset(this.state) && source.PotionId == this.equipment.PotionId && source.Level >= this.equipment.Level && amount >= this.coin;
        }

        /// <summary>
        /// Takes the potion: the client pays, the explorer gains experience, and the request ends
        /// delivered.
        /// </summary>
        public void Deliver(Equipment source, CoinAmount amount)
        {
            this.city.GrantReward(new ExplorationResult(this.AdjustedRewardCoin(), this.template.RewardPowerStone, 0, this.template.RewardMagicStone,
                                                          this.template.RewardMysteryStone, this.template.RewardMoney1, this.template.RewardMoney2, null, null));
            this.Sender().Advance(this.ExpReward());
            this.Finish(SortOrder.Ascending);
        }

        /// <summary>
        /// Pays the amount the potion must carry in coins in place of the potion; the request then
        /// ends delivered, as with Deliver. Throws ValueRangeException when the funds fall short.
        /// </summary>
        public void Complete()
        {
            if (this.city.Funds < this.coin)
            {
                throw new global::Errors.ValueRangeException(this.city.Funds, this.coin);
            }
            this.city.RemoveFunds(this.coin);
            this.Deliver(this.equipment, this.coin);
        }

        /// <summary>
        /// Abandons an open request that allows it.
        /// </summary>
        public void Remove()
        {
            if (StateExtensions.IsUnset(this.state) && this.option.CanAbandon)
            {
                this.Finish(SortOrder.ByName);
            }
        }

        private void Finish(SortOrder result)
        {
            SwitchMode previous = this.state;
            this.outcome = result;
            this.state = SwitchMode.Forced;
            if (this.stateChanged != null)
            {
                this.stateChanged(this, new EventArgsBox<SwitchMode>(previous, this.state));
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void AddStateChangedHandler(EventHandler<EventArgsBox<SwitchMode>> value)
        {
            this.stateChanged = (EventHandler<EventArgsBox<SwitchMode>>)Delegate.Combine(this.stateChanged, value);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void RemoveStateChangedHandler(EventHandler<EventArgsBox<SwitchMode>> value)
        {
            this.stateChanged = (EventHandler<EventArgsBox<SwitchMode>>)Delegate.Remove(this.stateChanged, value);
        }

        public void WriteTo(BinaryWriter writer)
        {
            writer.Write(this.option.Id);
            writer.Write(this.template.Id);
            writer.Write(this.equipment.PotionKey);
            BinaryIO.WriteAmount(writer, this.coin);
            writer.Write(this.remaining);
            writer.Write((int)this.state);
            writer.Write((int)this.outcome);
        }
    }
}
