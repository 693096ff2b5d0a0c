/*
 * Keeps every registered action in one static list, in call order, shared across the whole
 * process.
 */
using System;
using System.Collections.Generic;

namespace Bradario.PotionMaker
{
    /// <summary>
    /// What quitting the game runs.
    /// </summary>
    public static class QuitHandlers
    {
        private static readonly List<Action> handlers = new List<Action>();

        public static void Register(Action handler)
        {
            // Duplicates and null are added as they come; nothing checks for them.
            handlers.Add(handler);
        }
    }
}
