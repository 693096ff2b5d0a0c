using UnityEngine;
using App.Engine.Events;
using App.Engine.Model;
using Bindings;
using Bradario.PotionMaker;

namespace Bradario.PotionMaker.GUI
{
    /// <summary>
    /// Bonus success rate panel that reads its counter from the game state's ExtraSuccessRate.
    /// </summary>
    public sealed class ExtraSuccessRateGUI : ProjectileCounter
    {
        protected override Counter GetCounter
        {
            get
            {
                return SessionManager.Instance().State().ExtraSuccessRate;
            }
        }
    }
}
