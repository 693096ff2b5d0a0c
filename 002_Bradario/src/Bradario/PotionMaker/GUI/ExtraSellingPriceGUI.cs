using App.Engine.Events;
using App.Engine.Model;
using Bindings;
using UnityEngine;
using UnityEngine.UI;
using Bradario.PotionMaker;

namespace Bradario.PotionMaker.GUI
{
    /// <summary>
    /// Bonus selling price panel that shows the counter held in the game state's ExtraSellingPrice.
    /// </summary>
    public sealed class ExtraSellingPriceGUI : ProjectileCounter
    {
        protected override Counter GetCounter
        {
            get
            {
                return SessionManager.Instance().State().ExtraSellingPrice;
            }
        }
    }
}
