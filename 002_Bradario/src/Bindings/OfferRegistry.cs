/*
 * Keeps a process-wide list of TimedOffer definitions with at most one entry per OfferId. Register
 * replaces an entry with the same Id in place or appends a new one, and it marks the registry
 * loaded once a Common offer arrives. GetAll, and HasCategory through it, see only offers whose
 * window contains the current UTC time, while FindById ignores the window.
 */
namespace Bindings
{
    using System;
    using System.Runtime.CompilerServices;

    using System.Collections;
    using System.Collections.Generic;

    public static class OfferRegistry
    {
        private static List<TimedOffer> offers;
        /// <summary>
        /// Becomes true on the first Common registration and is not cleared again.
        /// </summary>
        private static bool loaded;

        static OfferRegistry()
        {
            offers = new List<TimedOffer>(4);
            SetLoaded(false);
        }

        public static IEnumerable<TimedOffer> GetAll()
        {
            // Lazy iterator: the window test runs during enumeration, so each result reflects the
            // time at which that item is reached.
            for (int index = 0; index < offers.Count; index++)
            {
                if (offers[index].IsWithinWindow())
                {
                    yield return offers[index];
                }
            }
        }

        public static bool IsLoaded()
        {
            return loaded;
        }

        private static void SetLoaded(bool value)
        {
            loaded = value;
        }

        public static void Register(TimedOffer offer)
        {
            bool replaced = false;
            for (int index = 0; index < offers.Count; index++)
            {
                if (offers[index].OfferId == offer.OfferId)
                {
                    offers[index] = offer;
                    replaced = true;
                    break;
                }
            }
            if (!replaced)
            {
                offers.Add(offer);
            }
            if (offer.Kind == Category.Common)
            {
                SetLoaded(true);
            }
        }

        public static TimedOffer FindById(int offerId)
        {
            for (int index = 0; index < offers.Count; index++)
            {
                if (offers[index].OfferId == offerId)
                {
                    return offers[index];
                }
            }
            return null;
        }

        public static bool HasCategory(Tristate category)
        {
            // True if any in-window offer has this Category. Expired and future offers are
            // skipped.
            IEnumerator<TimedOffer> enumerator = GetAll().GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    TimedOffer current = enumerator.Current;
                    if (current.Category == category)
                    {
                        return true;
                    }
                }
            }
            finally { enumerator.Dispose(); }
            return false;
        }
    }
}
