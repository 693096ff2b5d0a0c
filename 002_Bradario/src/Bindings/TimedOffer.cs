/*
 * Describes a time-limited offer that rewards costumes as a session counter climbs. Advance is the
 * main path: it reads the counter, adds an amount, unlocks the first and final costumes once their
 * thresholds are met, clamps and stores the counter, notifies changed listeners and saves at once.
 * GrantCostume unlocks each costume once and shows a dialog leading to costumes or characters.
 * Window bounds are stored in UTC and checked against the current UTC time by IsWithinWindow,
 * which OfferRegistry and IsAvailable use to hide offers outside the window.
 */
namespace Bindings
{
    using System;
    using System.Runtime.CompilerServices;
    using Collections;
    using App.Engine.Events;
    using App.Engine.Model;
    using Errors;
    using StringTables;
    using UnityEngine;
    using Callbacks;

    /// <summary>
    /// Fixed definition of one offer. Player progress is not held here. It lives in the session
    /// counter keyed by CounterId.
    /// </summary>
    public sealed class TimedOffer
    {
        public readonly int OfferId;
        public readonly int Revision;
        public readonly Category Kind;
        public readonly int[] TargetIds;
        public readonly int CounterId;
        public readonly int FirstThreshold;
        public readonly int FinalThreshold;
        public readonly int FirstRewardId;
        public readonly int FinalRewardId;
        public readonly DateTime WindowStart;
        public readonly DateTime WindowEnd;
        public readonly Tristate Category;
        public readonly object Bundle;
        public readonly string[] TitleLines;
        public readonly string[] BodyLines;
        public readonly string[] ButtonLabels;
        public readonly string[] FooterLines;
        public readonly string[] ExtraLines;
        public readonly string[] AlternateLines;
        public readonly string[] NoticeLines;
        public readonly string[] ReminderLines;
        public readonly string[] HeadingLines;
        public readonly string[] DetailLines;
        public readonly string[] SummaryLines;
        public readonly JsonValue Reward;
        public readonly Command View;
        /// <summary>
        /// Listeners raised at the end of every Advance. They are edited only through the
        /// synchronized add and remove methods.
        /// </summary>
        private EventHandler changed;

        public TimedOffer(int offerId, int revision, Category kind, int[] targetIds, int counterId, int firstThreshold, int finalThreshold, int firstRewardId, int finalRewardId, DateTime windowStart, DateTime windowEnd, Tristate category, object bundle, string[] titleLines, string[] bodyLines, string[] buttonLabels, string[] footerLines, string[] extraLines, string[] alternateLines, string[] noticeLines, string[] reminderLines, string[] headingLines, string[] detailLines, string[] summaryLines, JsonValue reward)
        {
            this.OfferId = offerId;
            this.Revision = revision;
            this.Kind = kind;
            this.TargetIds = targetIds;
            this.CounterId = counterId;
            this.FirstThreshold = firstThreshold;
            this.FinalThreshold = finalThreshold;
            this.FirstRewardId = firstRewardId;
            this.FinalRewardId = finalRewardId;
            // Bounds are converted to UTC so IsWithinWindow can compare them with DateTime.UtcNow.
            // ToUniversalTime treats a value of Unspecified kind as local time.
            this.WindowStart = windowStart.ToUniversalTime();
            this.WindowEnd = windowEnd.ToUniversalTime();
            this.Category = category;
            this.Bundle = bundle;
            this.TitleLines = titleLines;
            this.BodyLines = bodyLines;
            this.ButtonLabels = buttonLabels;
            this.FooterLines = footerLines;
            this.ExtraLines = extraLines;
            this.AlternateLines = alternateLines;
            this.NoticeLines = noticeLines;
            this.ReminderLines = reminderLines;
            this.HeadingLines = headingLines;
            this.DetailLines = detailLines;
            this.SummaryLines = summaryLines;
            this.Reward = reward;
            // Only Common offers get a view. OfferView loads from Bundle, which is already set
            // above.
            if (kind == Bindings.Category.Common)
            {
                this.View = new OfferView(this);
            }
            else
            {
                this.View = null;
            }
        }

        /// <summary>
        /// Synchronized on an instance method locks this offer, so concurrent subscriptions do not
        /// lose handlers.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void AddChanged(EventHandler handler)
        {
            this.changed += handler;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void RemoveChanged(EventHandler handler)
        {
            this.changed -= handler;
        }

        public bool IsWithinWindow()
        {
            DateTime now = DateTime.UtcNow;
            // Both ends are inclusive, so an offer is live at exactly WindowStart and at exactly
            // WindowEnd.
            return ((this.WindowStart <= now) && (now <= this.WindowEnd));
        }

        public int GetProgress(CityModel city)
        {
            // Reads the counter under CounterId, passing 0L as the second argument, and casts the
            // result to int.
            return (int) SessionManager.Instance().State().GetCounter(this.CounterId, 0L);
        }

        public void SetProgress(CityModel city, int progress)
        {
            SessionManager.Instance().State().SetCounter(this.CounterId, progress);
        }

        public void Advance(CityModel city, int amount = 1)
        {
            int progress = this.GetProgress(city);
            progress += amount;
            // Both checks run on every call, so progress already past a threshold retries the
            // grant, and the unlock check in GrantCostume makes repeats do nothing. E.g. with
            // thresholds 3 and 5, stored 4 and amount 1: progress 5 passes both, the already
            // unlocked first costume is skipped and the final one is granted.
            if (progress >= this.FirstThreshold)
            {
                this.GrantCostume(city, Goods.FindById(this.FirstRewardId));
            }
            if (progress >= this.FinalThreshold)
            {
                this.GrantCostume(city, Goods.FindById(this.FinalRewardId));
            }
            // Clamped after granting, so an overshoot such as 4 + 3 = 7 still triggers the final
            // reward and stores 5.
            if (progress > this.FinalThreshold)
            {
                progress = this.FinalThreshold;
            }
            this.SetProgress(city, progress);
            // Raised with a null sender and empty args after the new progress is stored.
            if (this.changed != null)
            {
                this.changed(null, EventArgs.Empty);
            }
            // Requests an immediate save after every advance, whether or not a reward was granted.
            Bradario.PotionMaker.GameSystem.GetInstance().SaveNow();
        }

        private void GrantCostume(CityModel city, CostumeReward reward)
        {
            // Skips costumes that are already unlocked, so repeated threshold hits show no dialog.
            if (!city.HasUnlockedCostume(reward))
            {
                city.UnlockCostume(reward);
                // Both dialogs share title and text and differ only in the confirm button. Result
                // 0 opens the costumes dialog here and the characters dialog below. Any other result
                // just closes.
                if (city.Character.Id == reward.WearerId)
                {
                    Bradario.PotionMaker.GUI.Dialogs.ShowMessageBoxWithButtons(Localizer.Get(StringTable.GetCachedString485()), Localizer.Format(StringTable.GetCachedString486(), new object[] { ((Costume) reward).GetName(), ((Costume) reward.GetCharacter()).GetName() }), Localizer.Get(StringTable.GetCachedString487()), Localizer.Get(StringTable.GetCachedString488()), Direction.Up, Direction.Down, delegate(int result)
                    {
                        if (result == 0)
                        {
                            Bradario.PotionMaker.GUI.Dialogs.ShowCostumesDialog();
                        }
                    });
                }
                else
                {
                    Bradario.PotionMaker.GUI.Dialogs.ShowMessageBoxWithButtons(Localizer.Get(StringTable.GetCachedString485()), Localizer.Format(StringTable.GetCachedString486(), new object[] { ((Costume) reward).GetName(), ((Costume) reward.GetCharacter()).GetName() }), Localizer.Get(StringTable.GetCachedString489()), Localizer.Get(StringTable.GetCachedString488()), Direction.Up, Direction.Down, delegate(int result)
                    {
                        if (result == 0)
                        {
                            Bradario.PotionMaker.GUI.Dialogs.ShowCharactersDialog();
                        }
                    });
                }
            }
        }

        public bool IsAvailable(CityModel city)
        {
            // True while inside the window and while at least one of the two reward costumes is
            // still locked, e.g. first unlocked and final locked inside the window gives true.
            return (!city.HasUnlockedCostumeId(this.FirstRewardId) || !city.HasUnlockedCostumeId(this.FinalRewardId)) && this.IsWithinWindow();
        }
    }
}
