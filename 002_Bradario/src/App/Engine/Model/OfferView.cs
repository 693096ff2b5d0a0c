/*
 * Wraps a TimedOffer as a Command: the constructor loads a sprite from the offer's bundle for
 * Payload to return, and Execute advances the offer by one.
 */
namespace App.Engine.Model
{
    using Bindings;
    using App.Engine.Events;
    using UnityEngine;

    public sealed class OfferView : Command
    {
        private TimedOffer offer;
        private object icon;

        public OfferView(TimedOffer offer) : base(null)
        {
            this.offer = offer;
            // Bundle must hold an AssetBundle. TimedOffer builds this view after it has assigned
            // Bundle.
            AssetBundle bundle = (AssetBundle)offer.Bundle;
            this.icon = bundle.LoadAsset(StringTables.StringTable.StringAt1026(), typeof(Sprite));
        }

        public override object Payload()
        {
            return this.icon;
        }

        public TimedOffer GetOffer()
        {
            return this.offer;
        }

        public override void Execute(CityModel city, Command.CommandKind kind)
        {
            this.offer.Advance(city, 1);
        }
    }
}
