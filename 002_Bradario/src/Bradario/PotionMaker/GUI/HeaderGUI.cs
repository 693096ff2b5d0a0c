/*
 * Keeps the header's coin, ticket and ruby counters in step with the city model. Awake subscribes
 * to the model's currency events and resets the animated values. Each event then sets new targets,
 * and Update advances the animations each frame, writing a text only when its value reports a
 * change. The same header manages the pushcat summon button. A failed summon leads either to a
 * buy-or-watch-an-ad dialog or to a buy-only dialog, and pushcat events swap the button with its
 * disabled placeholder. FormatLargeNumber groups the digits of coin amounts too large for a ulong.
 */
using System;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace Bradario.PotionMaker.GUI
{
    using App.Engine.Events;
    using App.Engine.Model;
    using Bindings;
    using Collections;
    using Errors;
    using StringTables;
    using Callbacks;

    public sealed class HeaderGUI : MonoBehaviour
    {
        /// <summary>
        /// Amounts below ulong.MaxValue are formatted as a plain ulong. Only larger ones go through
        /// the manual digit grouping.
        /// </summary>
        static readonly CoinAmount LargeCoinThreshold = new CoinAmount(ulong.MaxValue);

        public Text coinText;

        public Text ticketText;

        public Text rubyText;

        public Button miscellaneousButton;

        public GameObject pushcatFrame;

        public Button summonPushcatButton;

        public GameObject disabledSummonPushcatButtonObject;

        public AudioClip summonPushcatAudioClip;

        public ParticleSystem ticketGainedFx;

        private GameObject summonPushcatButtonObject;

        /// <summary>
        /// Animated displays: SetValue gives a new target, Update(deltaTime) steps toward it, and
        /// GetValue returns the value to show.
        /// </summary>
        private AnimatedBigValue coinValue;

        private AnimatedValue ticketValue;

        private AnimatedValue rubyValue;

        [Lifecycle]
        void Awake()
        {
            // Every currency event is routed to OnUserUpdated, which re-reads all three totals. So
            // any single change updates the whole header.
            CityModel city = SessionManager.Instance().State();
            city.FundsAdded += this.OnUserUpdated;
            city.FundsRemoved += this.OnUserUpdated;
            city.TicketsIncreased += this.OnUserUpdated;
            city.TicketsDecreased += this.OnUserUpdated;
            // A ticket gain both animates the total and plays the gain effect.
            city.TicketsIncreased += this.OnTicketGained;
            city.RubiesIncreased += this.OnUserUpdated;
            city.RubiesDecreased += this.OnUserUpdated;
            city.Pushcats.Summoned += this.OnPushcatSummoned;
            city.Pushcats.Dismissed += this.OnPushcatDismissed;

            // Cached because RefreshPushcatButton toggles this object's active state.
            this.summonPushcatButtonObject = this.summonPushcatButton.gameObject;

            // Reset shows the current values at once with no animation. Later changes animate
            // through SetValue in OnUserUpdated.
            this.coinValue.Reset(city.Funds);
            this.ticketValue.Reset(city.Tickets);
            this.rubyValue.Reset(city.Rubies);

            this.miscellaneousButton.onClick.AddListener(this.OnMiscellaneousClicked);
            this.summonPushcatButton.onClick.AddListener(this.OnSummonPushcatClicked);
        }

        [Lifecycle]
        void Start()
        {
            this.RefreshPushcatButton();
        }

        [Lifecycle]
        void Update()
        {
            float deltaTime = Time.deltaTime;

            // The coin text goes through FormatLargeNumber. Tickets and rubies use a plain format
            // string.
            if (this.coinValue.Update(deltaTime))
                this.coinText.text = HeaderGUI.FormatLargeNumber(this.coinValue.GetValue());

            if (this.ticketValue.Update(deltaTime))
                this.ticketText.text = this.ticketValue.GetValue().ToString(StringTable.GetString256());

            if (this.rubyValue.Update(deltaTime))
                this.rubyText.text = this.rubyValue.GetValue().ToString(StringTable.GetString256());
        }

        /// <summary>
        /// Ignores the event data and reads the current totals from the session state.
        /// </summary>
        private void OnUserUpdated(object sender, EventArgs e)
        {
            CityModel city = SessionManager.Instance().State();

            this.coinValue.SetValue(city.Funds);
            this.ticketValue.SetValue(city.Tickets);
            this.rubyValue.SetValue(city.Rubies);
        }

        /// <summary>
        /// The effect object is activated before Play, so it can start even if it was left
        /// inactive.
        /// </summary>
        private void OnTicketGained(object sender, EventArgs e)
        {
            this.ticketGainedFx.gameObject.SetActive(true);
            this.ticketGainedFx.Play();
        }

        private void OnMiscellaneousClicked()
        {
            Dialogs.ShowMiscellaneousDialog();
        }

        private void OnSummonPushcatClicked()
        {
            // An IntRangeException from Summon opens a dialog offering more resources. Any other
            // GameException is shown as a notice.
            try
            {
                SessionManager.Instance().State().Pushcats.Summon();
            }
            catch (IntRangeException)
            {
                // The choice depends on whether an ad can be shown now. If one can, there is a
                // second button for watching it.
                AdvertisementSystem advertisementSystem = ServiceLocator<AdvertisementSystem>.Instance;
                if (advertisementSystem.IsAdAvailable())
                {
                    Dialogs.ShowMessageBoxWithButtons(
                        Localizer.Get(StringTable.GetCachedString504()),
                        Localizer.Get(StringTable.GetCachedString505()),
                        Localizer.Get(StringTable.GetCachedString503()),
                        Localizer.Get(StringTable.GetCachedString575()),
                        Direction.Left,
                        Direction.Right,
                        index =>
                        {
                            // Button 0 opens the in-app products dialog. Button 1 plays an ad, and the ad
                            // decides the summon.
                            switch (index)
                            {
                                // Index 0 is the first button and 1 the second. Any other index
                                // does nothing.
                                case 0:
                                    Dialogs.ShowInAppProductsDialog();
                                    break;
                                case 1:
                                    advertisementSystem.ShowAd(HeaderGUI.OnAdFinished);
                                    break;
                            }
                        });
                }
                else
                {
                    // With no ad available, only the first button is given (the second label is
                    // null), and OnNoticeChoice handles the choice.
                    Dialogs.ShowMessageBoxWithButtons(
                        Localizer.Get(StringTable.GetCachedString504()),
                        Localizer.Get(StringTable.GetCachedString505()),
                        Localizer.Get(StringTable.GetCachedString503()),
                        null,
                        Direction.Up,
                        Direction.Down,
                        HeaderGUI.OnNoticeChoice);
                }
            }
            catch (GameException ex)
            {
                Dialogs.ShowNotice(ex);
            }
        }

        private void OnPushcatSummoned(object sender, EventArgs e)
        {
            this.RefreshPushcatButton();
            Galvovia.Sound2D.Play(this.summonPushcatAudioClip);
        }

        private void OnPushcatDismissed(object sender, EventArgs e)
        {
            this.RefreshPushcatButton();
        }

        /// <summary>
        /// Exactly one of the two button objects is active. The live button shows while the pushcat
        /// count is below GameLimits.MaxPushcats, and the disabled placeholder shows at or above
        /// it.
        /// </summary>
        private void RefreshPushcatButton()
        {
            bool canSummon = SessionManager.Instance().State().Pushcats.Count < GameLimits.MaxPushcats;
            this.summonPushcatButtonObject.SetActive(canSummon);
            this.disabledSummonPushcatButtonObject.SetActive(!canSummon);
        }

        /// <summary>
        /// In the large branch, the digits of coin.ToString() are grouped with the current
        /// culture's first group size and separator, falling back to 3 and a table string. Output
        /// is cut to 23 characters, and a table suffix is appended when the digits are longer than
        /// that.
        /// </summary>
        public static string FormatLargeNumber(CoinAmount coin)
        {
            if (coin < LargeCoinThreshold)
            {
                return ((ulong)coin).ToString(StringTable.GetString256());
            }
            else
            {
                string s = coin.ToString();
                if (string.IsNullOrEmpty(s))
                    return string.Empty;

                // The count covers characters read from s, not separators added. So up to 23
                // digits are shown.
                const int MaxLength = 19 + 4;

                NumberFormatInfo nfi = CultureInfo.CurrentCulture.NumberFormat;

                int length = Mathf.Min(MaxLength, s.Length);
                StringBuilder sb = new StringBuilder(length * 2);

                sb.Append(s[0]);

                int numberGroupSize = nfi.NumberGroupSizes.Length > 0 ? nfi.NumberGroupSizes[0] : 3;
                string numberGroupSeparator = nfi.NumberGroupSeparator ?? StringTable.GetString7();

                // j counts the digits left before the next separator. With 25 digits and groups of
                // 3, j = 25 % 3 - 1 = 0, so a separator follows the single leading digit. With 21
                // digits, j = -1 becomes 2, so the first group has 3 digits.
                int j = (s.Length % numberGroupSize) - 1;
                if (j == -1)
                    j = numberGroupSize - 1;

                for (int i = 1; i < length; ++i)
                {
                    if (j == 0)
                    {
                        sb.Append(numberGroupSeparator);
                        j = numberGroupSize - 1;
                    }
                    else
                    {
                        --j;
                    }

                    sb.Append(s[i]);
                }

                // Marks that digits past the first 23 were dropped.
                if (s.Length > MaxLength)
                    sb.Append(StringTable.GetCachedString576());

                return sb.ToString();
            }
        }

        private static void OnNoticeChoice(int index)
        {
            if (index == 0)
                Dialogs.ShowInAppProductsDialog();
        }

        /// <summary>
        /// The ad-based summon happens only if the ad reports it was watched.
        /// </summary>
        private static void OnAdFinished(bool watched)
        {
            if (watched)
                SessionManager.Instance().State().Pushcats.SummonWithAd();
        }
    }
}
