/*
 * Carries one RewardEntry, exposed as Plot, as an event payload fixed at construction.
 */
using System;
using App.Engine.Model;

namespace App.Engine.Events
{
    public sealed class PlotEventArgs :
        EventArgs
    {
        public readonly RewardEntry Plot;

        public PlotEventArgs(RewardEntry item)
        {
            Plot = item;
        }
    }
}
