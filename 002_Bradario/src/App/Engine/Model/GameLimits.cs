using System;
using System.Collections.Generic;
using System.IO;
using Bindings;
using Collections;
using Errors;

namespace App.Engine.Model
{
    /// <summary>
    /// The pushcats a city has summoned. Each stays for its kind's time, and no more than
    /// MaxPushcats stay at once.
    /// </summary>
    public sealed class GameLimits : IBinaryWritable
    {
        public const int MaxPushcats = 3;

        private readonly CityModel city;

        private readonly List<ZenvevikState> pushcats;

        public event EventHandler Summoned;

        public event EventHandler Dismissed;

        public GameLimits(CityModel city)
            : this(city, new ZenvevikState[0])
        {
        }

        public GameLimits(CityModel city, BinaryReader reader, ThirdTier tier)
            : this(city, CollectionIO.ReadList(reader, r => new ZenvevikState(city, r, tier)))
        {
        }

        public GameLimits(CityModel city, IEnumerable<ZenvevikState> pushcats)
        {
            this.city = city;
            // A pushcat of a kind no longer known leaves at once.
            this.pushcats = new List<ZenvevikState>(pushcats);
            this.pushcats.RemoveAll(pushcat => pushcat.Kind == null);
        }

        /// <summary>
        /// The pushcats still here; those whose time is up leave first.
        /// </summary>
        public int Count
        {
            get
            {
                if (this.pushcats.RemoveAll(pushcat => pushcat.LeavesAt <= this.city.Stats.ElapsedMs) > 0)
                {
                    this.Dismissed?.Invoke(this, EventArgs.Empty);
                }
                return this.pushcats.Count;
            }
        }

        /// <summary>
        /// Summons a pushcat for its kind's price in tickets. Refused at the limit, and with too
        /// few tickets (IntRangeException).
        /// </summary>
        public void Summon()
        {
            PushcatKind stage = this.Draw();
            if (this.city.Tickets < stage.Cost)
            {
                throw new IntRangeException(this.city.Tickets, stage.Cost);
            }
            this.city.SpendTickets(stage.Cost);
            this.Add(stage);
        }

        /// <summary>
        /// Summons a pushcat at no price, after an ad was watched.
        /// </summary>
        public void SummonWithAd()
        {
            this.Add(this.Draw());
        }

        private PushcatKind Draw()
        {
            if (this.Count >= MaxPushcats)
            {
                throw new InvalidOperationException();
            }
            return Dictionaries.PickWeighted(PushcatCatalog.GetStages(), this.city.Rng, PushcatCatalog.Weight);
        }

        private void Add(PushcatKind stage)
        {
            this.pushcats.Add(new ZenvevikState(stage, this.city.Stats.ElapsedMs + stage.durationMs));
            this.Summoned?.Invoke(this, EventArgs.Empty);
        }

        public void WriteTo(BinaryWriter writer)
        {
            CollectionIO.WriteList(writer, this.pushcats, (w, pushcat) => pushcat.WriteTo(w));
        }
    }
}
