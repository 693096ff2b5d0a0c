/*
 * Shows one upgradeable agreement, chosen by the group field, with its name, grade text, next
 * price and an upgrade button. Awake caches the price text's starting colour and subscribes to the
 * session's AgreementReplaced event, and OnDestroy unsubscribes. Each event and each OnEnable
 * calls Refresh. Pressing the button replaces the agreement and saves, and a GameException is
 * shown as a notice. When the replaced agreement is in this group and AchievementFilter allows it,
 * a deferred step looks for a companion matching the required tier and the current level. If one
 * is found, it plays a sound and opens that companion's item book.
 */
using System.Collections;
using App.Engine.Events;
using Bindings;
using Callbacks;
using Collections;
using Errors;
using Galvovia;
using Model;
using StringTables;
using UnityEngine;
using UnityEngine.UI;

namespace Bradario.PotionMaker.GUI
{
    public sealed class UpgradeGUI : MonoBehaviour
    {
        public StatusLevel group;

        public Text nameText;
        public Text gradeText;
        public Text priceText;
        public Button upgradeButton;
        public Graphic upgradeMaxGraphic;
        public AudioClip unlockedMaterialAudio;
        private Color priceTextColor;
        private CoroutineRunner delayedDoTutorial;

        [Lifecycle]
        private void Awake()
        {
            // Cached before any Refresh, so the original colour can be restored after the text has
            // been turned red.
            this.priceTextColor = this.priceText.color;
            var city = SessionManager.Instance().State();
            city.AgreementReplaced += this.OnPlayerItemChanged;
            this.upgradeButton.onClick.AddListener(this.Upgrade);
            this.delayedDoTutorial = new CoroutineRunner(this);
        }

        [Lifecycle]
        private void OnEnable()
        {
            this.Refresh();
        }

        [Lifecycle]
        private void OnDestroy()
        {
            var city = SessionManager.Instance().State();
            city.AgreementReplaced -= this.OnPlayerItemChanged;
        }

        public void Refresh()
        {
            var city = SessionManager.Instance().State();
            var current = city.FindAgreement(this.group);
            this.nameText.text = current.GetName();
            var next = current.GetNextLevel();

            // A null next level means the top level is reached: the button is hidden, the max
            // graphic shown and the price cleared.
            if (next != null)
            {
                this.upgradeButton.gameObject.SetActive(true);
                this.upgradeMaxGraphic.gameObject.SetActive(false);
                this.priceText.text = BinaryIO.Format(next.Price);
                // The price turns red only when funds are below it, so equal funds count as
                // affordable.
                this.priceText.color = city.Funds >= next.Price
                    ? this.priceTextColor
                    : Palette.Red;
            }
            else
            {
                this.upgradeButton.gameObject.SetActive(false);
                this.upgradeMaxGraphic.gameObject.SetActive(true);
                this.priceText.text = string.Empty;
            }

            this.gradeText.text = GetGradeString(current);
            var canvasGroup = this.gradeText.GetComponent<CanvasGroup>();
            // The flash runs only if the grade text carries a CanvasGroup.
            if (canvasGroup != null) { EffectUtility.Flash(canvasGroup); }
        }

        private static string GetGradeString(Agreement item)
        {
            // Warning, Timeout and Cancelled build their text from the agreement's chance or
            // value. Every other status shows the level.
            switch (item.Status)
            {
                case StatusLevel.Warning:
                    return StringTable.GetCachedString574() + item.GetChance().Format(3);

                case StatusLevel.Timeout:
                    return StringTable.GetString236() +
                           Localizer.Format(StringTable.GetCachedString593(), CoinFormatter.FormatMultiplier(item.GetValue()));

                case StatusLevel.Cancelled:
                    return StringTable.GetCachedString574() +
                           string.Format(StringTable.GetCachedString594(), item.GetValue());

                default:
                    return Localizer.Format(StringTable.GetCachedString595(), item.Level);
            }
        }

        private void OnPlayerItemChanged(object sender, ItemEventArgs eventArgs)
        {
            this.Refresh();
            // Refresh runs for every replacement, but the tutorial runs only for this group's.
            if (eventArgs.Item.Status == this.group && AchievementFilter.ShouldNotify(this.group))
            {
                this.DoLockedItemAvailableTutorial();
            }
        }

        private Companion GetLockedSetForItemShownInTutorial()
        {
            var requiredTier = AchievementFilter.GetRequiredTier(this.group);
            // The level is read when the deferred coroutine runs, after the event has been
            // handled.
            var requiredLevel = SessionManager.Instance().State().FindAgreement(this.group).Level;
            foreach (var companion in Catalog.GetCompanions())
            {
                if (companion.Tier == requiredTier && companion.RequiredLevel == requiredLevel)
                {
                    return companion;
                }
            }

            // A null result means no sound is played and no dialog opens.
            return null;
        }

        private void DoLockedItemAvailableTutorial()
        {
            this.delayedDoTutorial.Start(this.DoLockedItemAvailableTutorialCoroutine());
        }

        private IEnumerator DoLockedItemAvailableTutorialCoroutine()
        {
            // Waiting zero seconds still defers the lookup to a later frame instead of running
            // inside the event.
            yield return new WaitForSeconds(0f);
            var unlockedItem = this.GetLockedSetForItemShownInTutorial();
            if (unlockedItem != null)
            {
                Sound2D.Play(this.unlockedMaterialAudio);
                Dialogs.ShowItemBook(unlockedItem, true);
            }
        }

        private void Upgrade()
        {
            try
            {
                var city = SessionManager.Instance().State();
                city.ReplaceAgreement(this.group);
                // The save runs only if ReplaceAgreement did not throw.
                GameSystem.GetInstance().SaveGame();
            }
            catch (GameException e)
            {
                Dialogs.ShowNotice(e);
            }
        }
    }
}
