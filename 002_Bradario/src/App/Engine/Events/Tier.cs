/*
 * Ranked levels; Unset is zero, the default for an unassigned field.
 */
using Collections;

namespace App.Engine.Events
{
    public enum Tier
    {
        Unset,
        Minimal,
        Standard,
        /// <summary>
        /// Values jump from 2 straight to 900.
        /// </summary>
        Extended = 900,
        Maximum = 1000,
    }
}
