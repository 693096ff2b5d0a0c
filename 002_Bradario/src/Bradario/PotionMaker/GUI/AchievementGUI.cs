/*
 * Fills one achievement row: its name, progress text and bar, ruby and ticket rewards, and a claim
 * control that depends on the achievement's state. Show stores the entry, picks a progress source
 * from the city model by achievement type, and then calls Refresh. Every ShowProgress overload
 * ends in the string-and-ratio version, which writes the text and sizes the bar. Clicking the
 * claim button delivers the reward, shows a gift dialog, redraws the row and saves the game.
 */
using App.Engine.Events;
using App.Engine.Model;
using Bindings;
using Callbacks;
using Collections;
using StringTables;
using UnityEngine;
using UnityEngine.UI;

namespace Bradario.PotionMaker.GUI
{
	public class AchievementGUI : MonoBehaviour
	{
		public Text nameText;

		public Text rubyText;

		public Text ticketText;

		public Text progressText;

		public RectTransform progressFillTransform;

		public GameObject receiveObject;

		public GameObject receivedObject;

		public Button receiveButton;

		private IngredientEntry achievement;

		[Lifecycle]
		private void Awake()
		{
			// Registered once in Awake, so the row needs Show called before a click can read the
			// stored achievement.
			receiveButton.onClick.AddListener(OnReceiveClicked);
		}

		public void Show(IngredientEntry entry)
		{
			// Kept for Refresh and OnReceiveClicked, which both read this entry later.
			this.achievement = entry;
			CityModel city = SessionManager.Instance().State();
			nameText.text = entry.GetIngredient().GetDisplayName();
			// Each type chooses a counter and an overload. Counted types compare against
			// TargetCount. CoinsEarned compares against TargetCoins. Tutorial, Special and Event
			// only check whether the entry is no longer Locked. A type missing from the switch
			// leaves the previous progress text in place.
			switch (entry.GetIngredient().Type)
			{
			case AchievementType.CoinsEarned:
				ShowProgress(city.Stats.StartedAt, entry.GetIngredient().TargetCoins);
				break;
			case AchievementType.PotionsCrafted:
				ShowProgress(city.Stats.TotalCrafted(), entry.GetIngredient().TargetCount);
				break;
			case AchievementType.PotionsSold:
				ShowProgress(city.Stats.TotalSold(), entry.GetIngredient().TargetCount);
				break;
			case AchievementType.Tutorial:
				ShowProgress(entry.GetState() != AchievementStatus.Locked);
				break;
			case AchievementType.CustomersServed:
				ShowProgress(city.Stats.TotalOrders(), entry.GetIngredient().TargetCount);
				break;
			case AchievementType.QuestsCompleted:
				ShowProgress(city.Stats.QuestsCompleted, entry.GetIngredient().TargetCount);
				break;
			case AchievementType.ExplorationsCompleted:
				ShowProgress(city.Stats.ExplorationsCompleted, entry.GetIngredient().TargetCount);
				break;
			case AchievementType.ItemsGathered:
				ShowProgress(city.Stats.ExplorationsStarted, entry.GetIngredient().TargetCount);
				break;
			case AchievementType.FairiesSummoned:
				ShowProgress(city.Fairies.Count, entry.GetIngredient().TargetCount);
				break;
			case AchievementType.MaxLevel:
				ShowProgress(city.GetMaxRequirement(), entry.GetIngredient().TargetCount);
				break;
			case AchievementType.BattlesWon:
				ShowProgress(city.Stats.QuestsFailed, entry.GetIngredient().TargetCount);
				break;
			case AchievementType.PendingAlarms:
				ShowProgress(city.FailureStreak, entry.GetIngredient().TargetCount);
				break;
			case AchievementType.TotalStock:
				ShowProgress(city.GetTotalStock(), entry.GetIngredient().TargetCount);
				break;
			case AchievementType.DaysPlayed:
				ShowProgress(city.Stats.ElapsedHours() / 24, entry.GetIngredient().TargetCount);
				break;
			case AchievementType.Special:
				ShowProgress(entry.GetState() != AchievementStatus.Locked);
				break;
			case AchievementType.Event:
				ShowProgress(entry.GetState() != AchievementStatus.Locked);
				break;
			case AchievementType.PolicyCount:
				ShowProgress(city.CountMatchingPolicies(), entry.GetIngredient().TargetCount);
				break;
			}
			Refresh();
		}

		private void Refresh()
		{
			rubyText.text = this.achievement.GetIngredient().RubyReward.ToString();
			ticketText.text = this.achievement.GetIngredient().TicketReward.ToString();
			// Locked greys every image under the claim object and disables the button. Achieved
			// and RubyOnly set those images back to white. Received swaps the claim object for the
			// received one.
			switch (this.achievement.GetState())
			{
			case AchievementStatus.Locked:
				receivedObject.SetActive(false);
				receiveObject.SetActive(true);
				receiveButton.enabled = false;
				Image[] componentsInChildren3 = receiveObject.GetComponentsInChildren<Image>();
				foreach (Image image3 in componentsInChildren3)
				{
					image3.color = Color.gray;
				}
				break;
			case AchievementStatus.Achieved:
				receivedObject.SetActive(false);
				receiveObject.SetActive(true);
				Image[] componentsInChildren2 = receiveObject.GetComponentsInChildren<Image>();
				foreach (Image image2 in componentsInChildren2)
				{
					image2.color = Color.white;
				}
				break;
			case AchievementStatus.RubyOnly:
				receivedObject.SetActive(false);
				receiveObject.SetActive(true);
				// Ruby-only rows hide the ticket amount and move the ruby text to x = 10 so it
				// sits alone in the slot.
				ticketText.gameObject.SetActive(false);
				rubyText.rectTransform.anchoredPosition = new Vector2(10f, rubyText.rectTransform.anchoredPosition.y);
				Image[] componentsInChildren = receiveObject.GetComponentsInChildren<Image>();
				foreach (Image image in componentsInChildren)
				{
					image.color = Color.white;
				}
				break;
			case AchievementStatus.Received:
				receivedObject.SetActive(true);
				receiveObject.SetActive(false);
				break;
			}
		}

		private void ShowProgress(bool completed)
		{
			// A finished flag fills the bar, and an unfinished one leaves it empty; each case gets
			// its own cached text.
			if (completed)
			{
				ShowProgress(StringTable.GetCachedString490(), 1f);
			}
			else
			{
				ShowProgress(StringTable.GetCachedString491(), 0f);
			}
		}

		private void ShowProgress(int current, int target)
		{
			// Below target, the row shows "current of target" text and a proportional bar, for
			// example 3 of 10 gives a ratio of 0.3 and a width of 102. At or above target, the row
			// shows the completed text and a full bar. A target of 0 with a non-negative count
			// goes to the full branch, so it never divides by zero.
			if (current < target)
			{
				ShowProgress(string.Format(StringTable.GetString44(), current.ToString(StringTable.GetString256()), target.ToString(StringTable.GetString256())), (float)current / (float)target);
			}
			else
			{
				ShowProgress(string.Format(StringTable.GetCachedString492(), target.ToString(StringTable.GetString256())), 1f);
			}
		}

		private void ShowProgress(long current, long target)
		{
			if (current < target)
			{
				ShowProgress(string.Format(StringTable.GetString44(), current.ToString(StringTable.GetString256()), target.ToString(StringTable.GetString256())), (float)current / (float)target);
			}
			else
			{
				ShowProgress(string.Format(StringTable.GetCachedString492(), target.ToString(StringTable.GetString256())), 1f);
			}
		}

		private void ShowProgress(CoinAmount current, CoinAmount target)
		{
			// Progress here is counted in hundredths of the target. For a target of 1000 the step
			// is 10, and with a current of 255 the loop adds steps until the reached amount is at
			// least 255, which happens at i = 25, giving a ratio of 0.25. A current below one step
			// leaves the ratio at 0. The text shows only the formatted current amount, and a
			// completed goal shows empty text.
			if (current < target)
			{
				float ratio = 0f;
				CoinAmount step = target / (CoinAmount)100;
				if (current >= step)
				{
					CoinAmount reached = step;
					for (int i = 0; i < 100; i++)
					{
						if (reached < current)
						{
							reached += step;
							continue;
						}
						ratio = i / 100f;
						break;
					}
				}
				ShowProgress(BinaryIO.Format(current), ratio);
			}
			else
			{
				ShowProgress(string.Empty, 1f);
			}
		}

		private void ShowProgress(string text, float ratio)
		{
			progressText.text = text;
			// The bar is 340 units wide when full and 38 high. Clamping keeps ratios outside 0 to
			// 1 from overdrawing the bar.
			progressFillTransform.sizeDelta = new Vector2(340f * Mathf.Clamp01(ratio), 38f);
		}

		private void OnReceiveClicked()
		{
			try
			{
				int tickets = this.achievement.GetIngredient().TicketReward;
				int rubies = this.achievement.GetIngredient().RubyReward;
				// A ruby-only claim pays no tickets, even though the definition has a ticket
				// reward.
				if (this.achievement.GetState() == AchievementStatus.RubyOnly)
				{
					tickets = 0;
				}
				// Deliver runs before the dialog, so if it throws a GameException, no gift is
				// shown and the exception goes to a notice instead.
				this.achievement.Deliver();
				string message = Localizer.Get(StringTable.GetCachedString493());
				Dialogs.ShowGiftBoxWithMessage(message, new ExplorationResult(default(CoinAmount), tickets, rubies, 0, 0, 0, 0, null, null), null, true);
			}
			catch (GameException ex)
			{
				Dialogs.ShowNotice(ex);
			}
			// The redraw and save run whether or not delivery succeeded.
			Refresh();
			GameSystem.GetInstance().SaveGame();
		}
	}
}
