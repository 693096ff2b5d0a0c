/*
 * Drives the potion enhancement panel from the city model. Awake caches the gauge parts, shows the
 * city's current potion and subscribes to city, fairy and language events; each of these handlers
 * ends in UpdateView, which rebuilds the slot, success rate, sell price and button states from the
 * potion field. Pressing enhance starts the Enhance coroutine, which takes a claim from the
 * potion, runs a timed gauge with input disabled and then commits the claim. The potion's own
 * events play the success or failure effects. OnDestroy undoes the subscriptions so the city and
 * potion keep no handlers pointing at the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using System.Collections;
using Galvovia;
using Galvovia.GUI;
using App.Engine.Events;
using App.Engine.Model;
using Bindings;
using Callbacks;
using Collections;
using Errors;
using Model;
using StringTables;

namespace Bradario.PotionMaker.GUI
{

/// <summary>
/// Panel bound to the city's current potion assignment. It rebinds its handlers whenever that
/// assignment changes and drives the gauge, sell and quest-client buttons from it.
/// </summary>
public sealed class EnhancementGUI : MonoBehaviour
{
	public static readonly ChanceValue NearlyOneChance = new ChanceValue(0.99999);

	public ItemSlotGUI potionSlot;
	public Button enhanceButton;
	public SpriteText enhancementSuccessRate;
	public GameObject maxLevelObject;
	public Text enhancementDescriptionText;
	public Button sellButton;
	public GameObject sellButtonGlowObject;
	public Text sellingPriceText;
	public Button sendToQuestClientButton;
	public GameObject sendToQuestClientButtonGlowObject;
	public Button upgradesButton;
	public Text upgradesLabelText;
	public CanvasGroup enhanceGauge;
	public Image enhanceGaugeFill;
	public GameObject enhancingGfxObject;
	public GameObject disabledEnhanceButton;
	public GameObject disabledSellButton;
	public ParticleSystem enhancedFx;
	public ParticleSystem enhanceFailedFx;
	public AudioClip enhancedAudio;
	public AudioClip enhanceFailedAudio;
	public AudioClip maxLevelPotionAudio;
	public AudioClip sellAudio;
	public AudioSource enhancingAudioSource;
	/// <summary>
	/// Set in Awake from enhancingGfxObject. Its transform moves along x between minEnhanceMeterPos
	/// and maxEnhanceMeterPos while the gauge fills, and its ParticleSystem becomes enhancingFx.
	/// </summary>
	private Transform enhancingMeter;
	private GameObject enhancementSuccessRateView;
	private ParticleSystem enhancingFx;
	private float minEnhanceMeterPos;
	private float maxEnhanceMeterPos;
	/// <summary>
	/// The assignment whose handlers are currently attached. OnAssignmentChanged must detach from
	/// it before replacing it; otherwise events from the old potion would still reach the panel.
	/// </summary>
	private Assignment potion;
	/// <summary>
	/// Polled by Update every frame; the price text is rewritten only when its Update returns true.
	/// </summary>
	private AnimatedBigValue sellingPrice;
	private Assignment.Claim enhanceClaim;
	/// <summary>
	/// Non-null while an enhancement is in progress. StartEnhance refuses to start another until
	/// Enhance sets it back to null, which it does on success and on either caught failure.
	/// </summary>
	private IEnumerator enhanceCoroutine;
	/// <summary>
	/// Kept so a new Enhance can stop a fade still running from the previous attempt.
	/// </summary>
	private IEnumerator enhanceGaugeCoroutine;
	private IEnumerator maxLevelPotionCoroutine;

	/// <summary>
	/// Handlers are removed by passing new delegates for the same methods. C# delegate equality
	/// compares target and method, so these match the ones added earlier. Passing null detaches
	/// from the old potion and leaves the panel in its empty state.
	/// </summary>
	private void OnAssignmentChanged(Assignment assignment)
	{
		if (potion != null)
		{
			potion.RemoveContributedHandler(new EventHandler<ContributedEventArgs>(OnAmountChanged));
			potion.RemoveEnhancedHandler(new EventHandler<TransferEventArgs>(OnEnhanced));
			potion.RemoveEnhanceFailedHandler(new EventHandler<ResultEventArgs>(OnEnhanceFailed));
			potion.RemoveSoldHandler(new EventHandler<IntervalEventArgs>(OnSoldOut));
		}

		potion = assignment;

		if (potion != null)
		{
			potion.AddContributedHandler(new EventHandler<ContributedEventArgs>(OnAmountChanged));
			potion.AddEnhancedHandler(new EventHandler<TransferEventArgs>(OnEnhanced));
			potion.AddEnhanceFailedHandler(new EventHandler<ResultEventArgs>(OnEnhanceFailed));
			potion.AddSoldHandler(new EventHandler<IntervalEventArgs>(OnSoldOut));
		}

		UpdateView();
	}

	/// <summary>
	/// With a potion, the enhance side depends on whether the item has a next level, and the sell
	/// side on whether the price is above zero. Without one, every control is reset and disabled.
	/// The quest button and the label font size are refreshed in both cases.
	/// </summary>
	private void UpdateView()
	{
		if (potion != null)
		{
			Equipment potionItem = potion.Source();
			potionSlot.Display(potionItem, !potionItem.HasNextLevel());
			if (potionItem.HasNextLevel())
			{
				StockCollection policies = potion.City().Fairies;
				// The description shows the next level's CarryRate after the fairies' boost for
				// the current level. It is formatted with a cached format string and wrapped in
				// yellow.
				double value = policies.BoostByLevel(potionItem.GetNextLevel().CarryRate, SlotIndex.Alias5, potionItem.Level);
				string valueText = Palette.WrapYellow(value.ToString(StringTable.GetCachedString551()));
				enhancementDescriptionText.text = Localizer.Format(StringTable.GetCachedString552(), new object[] { valueText });
				enhancementSuccessRate.SetText(potion.SuccessChance().Format(2));
				enhancementSuccessRateView.SetActive(true);
				maxLevelObject.SetActive(false);
				SetEnhanceButtonActive(true);
			}
			else
			{
				enhancementSuccessRateView.SetActive(false);
				maxLevelObject.SetActive(true);
				SetEnhanceButtonActive(false);
			}

			CoinAmount price = potion.Amount();
			// Level 1 goes through Reset, and every higher level through SetValue. This keeps the
			// new-potion case apart from price changes after enhancements.
			if (potionItem.Level == 1)
			{
				sellingPrice.Reset(price);
			}
			else
			{
				sellingPrice.SetValue(price);
			}

			if (price > 0L)
			{
				SetSellButtonActive(true);
				// The sell button glows only when the potion is at its last level, meaning it
				// cannot be enhanced further.
				sellButtonGlowObject.SetActive(!potionItem.HasNextLevel());
			}
			else
			{
				SetSellButtonActive(false);
			}
		}
		else
		{
			sellingPrice.Reset(CoinAmount.Default());
			enhancementSuccessRateView.SetActive(false);
			maxLevelObject.SetActive(false);
			potionSlot.ShowItem(null);
			SetEnhanceButtonActive(false);
			SetSellButtonActive(false);
		}

		UpdateSendToQuestClientButton();

		// Japanese labels use 24 points and every other language uses 30. OnLanguageChanged reruns
		// UpdateView, so the size follows language switches.
		if (Settings.GetLanguage() == SupportedLanguage.Japanese)
			this.upgradesLabelText.fontSize = 24;
		else
			this.upgradesLabelText.fontSize = 30;
	}

	/// <summary>
	/// The button is shown only when all five checks pass: a potion exists, a mission is active,
	/// its state is unset, its template's kind bundle is loaded, and the mission qualifies this
	/// potion and amount. The checks short-circuit left to right, so ActiveMission is never
	/// dereferenced when it is null.
	/// </summary>
	private void UpdateSendToQuestClientButton()
	{
		CityModel city = SessionManager.Instance().State();
		if (potion != null &&
			city.ActiveMission != null &&
			StateExtensions.IsUnset(city.ActiveMission.GetState()) &&
			BundleCatalog.IsLoaded(city.ActiveMission.Template().Kind) &&
			city.ActiveMission.IsQualified(potion.Source(), potion.Amount()))
		{
			sendToQuestClientButton.gameObject.SetActive(true);
		}
		else
		{
			sendToQuestClientButton.gameObject.SetActive(false);
		}
	}

	private void SetEnhanceButtonActive(bool active)
	{
		enhanceButton.gameObject.SetActive(active);
		disabledEnhanceButton.SetActive(!active);
	}

	private void SetSellButtonActive(bool active)
	{
		sellButton.gameObject.SetActive(active);
		disabledSellButton.SetActive(!active);
	}

	/// <summary>
	/// Guards against a second enhancement while one is running: if enhanceCoroutine is non-null,
	/// the call logs an error and does nothing else.
	/// </summary>
	public void StartEnhance()
	{
		if (enhanceCoroutine != null)
		{
			Debug.LogError(StringTable.GetCachedString553());
			return;
		}

		enhanceCoroutine = Enhance();
		StartCoroutine(enhanceCoroutine);
	}

	private IEnumerator Enhance()
	{
		yield return null;		// 강화 UI가 업데이트될 시간을 벌기 위해.

		try
		{
			// Begin returns the claim that Commit completes later. If Begin throws,
			// enhanceCoroutine is cleared so the button works again, and the error is shown as a
			// notice.
			enhanceClaim = potion.Begin();
		}
		catch (GameException caughtException)
		{
			enhanceCoroutine = null;
			Dialogs.ShowNotice(caughtException);
			yield break;
		}

		EventSystem eventSystem = EventSystem.current;
		// Input is disabled for the whole gauge animation, so no button, including enhance, can be
		// pressed mid-attempt. It is turned back on before Commit, so it is restored even if
		// Commit then throws.
		eventSystem.enabled = false;

		// A fade left over from the previous attempt is stopped so it cannot hide the gauge that
		// is being shown again.
		if (enhanceGaugeCoroutine != null)
			StopCoroutine(enhanceGaugeCoroutine);

		enhanceGauge.gameObject.SetActive(true);
		enhanceGauge.alpha = 1.0f;
		enhanceGaugeFill.fillAmount = 0.0f;
		// The fill is red when the city IsStaffed and cyan otherwise.
		if (potion.City().IsStaffed)
			enhanceGaugeFill.color = new Color(1.0f, 0.0f, 0.0f);
		else
			enhanceGaugeFill.color = new Color(0.0f, 1.0f, 1.0f);

		// The duration depends on the success chance and the potion level; see
		// CalculateEnhanceGaugeDuration.
		Timer gaugeTimer = new Timer(CalculateEnhanceGaugeDuration(potion.SuccessChance()));
		if (!Settings.IsLowQualityEnabled())
			enhancingFx.Play();
		if (Settings.IsSfxEnabled())
			enhancingAudioSource.Play();

		while (gaugeTimer.IsRunning())
		{
			float gaugeProgress = gaugeTimer.GetProgress();
			enhanceGaugeFill.fillAmount = gaugeProgress;
			// The meter moves from -190 to 215 as progress rises. At progress 0.5 it sits at -190
			// + 0.5 times 405 = 12.5.
			float gaugeX = Easing.Lerp(minEnhanceMeterPos, maxEnhanceMeterPos, gaugeProgress);
			enhancingMeter.localPosition = new Vector3(gaugeX, 0, 0);
			yield return null;
		}

		enhancingAudioSource.Stop();
		enhancingFx.Stop();
		// The fill is forced to 1 because the last value set inside the loop can stop short of
		// full.
		enhanceGaugeFill.fillAmount = 1.0f;
		eventSystem.enabled = true;
		
		try
		{
			// Commit completes the claim taken by Begin. A GameException clears enhanceCoroutine
			// and is shown as a notice, and the save and fade below are skipped.
			enhanceClaim.Commit();
		}
		catch (GameException lastException)
		{
			enhanceCoroutine = null;
			Dialogs.ShowNotice(lastException);
			yield break;
		}

		enhanceCoroutine = null;
		enhanceClaim = null;

		// The game is saved immediately after a successful commit, before the gauge fade starts.
		GameSystem.GetInstance().SaveNow();

		enhanceGaugeCoroutine = FadeoutEnhanceGauge();
		StartCoroutine(enhanceGaugeCoroutine);
	}

	private IEnumerator FadeoutEnhanceGauge()
	{
		// The gauge fades over 0.3 s; halfway through, alpha is 1 - 0.5 = 0.5. At the end the
		// object is deactivated and the handle cleared.
		Timer fadeTimer = new Timer(0.3f);
		while (fadeTimer.IsRunning())
		{
			enhanceGauge.alpha = 1.0f - fadeTimer.GetProgress();
			yield return null;
		}

		enhanceGauge.gameObject.SetActive(false);
		enhanceGaugeCoroutine = null;
	}

	[Lifecycle]
	private void Awake()
	{
		// The meter travel bounds are fixed here in local units, and Enhance lerps between them.
		enhancingMeter = enhancingGfxObject.transform;
		enhancingFx = enhancingGfxObject.GetComponent<ParticleSystem>();
		minEnhanceMeterPos = -190.0f;
		maxEnhanceMeterPos = 215.0f;
		enhancementSuccessRateView = enhancementSuccessRate.gameObject;

		CityModel city = SessionManager.Instance().State();
		// Shows the current potion before subscribing, so the panel is filled from the first
		// frame.
		this.OnAssignmentChanged(city.CurrentPotion);
		city.CurrentPotionChanged += new DataCallback<Assignment>(OnAssignmentChanged);
		// MissionStarted and the other city and fairy events all lead to UpdateView. The matching
		// removals are in OnDestroy.
		city.MissionStarted += new EventHandler(OnMissionChanged);
		city.AgreementReplaced += new EventHandler<ItemEventArgs>(OnItemChanged);
		city.Fairies.Selected += new EventHandler<StockEventArgs>(OnStockChanged);
		city.Fairies.Deselected += new EventHandler<StockEventArgs>(OnStockChanged);

		potionSlot.GetComponent<Button>().onClick.AddListener(OnClickPotion);
		enhanceButton.onClick.AddListener(OnClickEnhanceButton);
		sellButton.onClick.AddListener(OnClickSellButton);
		sendToQuestClientButton.onClick.AddListener(OnClickSendToQuestClient);
		upgradesButton.onClick.AddListener(OnClickUpgrades);
		enhanceGauge.gameObject.SetActive(false);

		Settings.AddLanguageChangedListener(new Settings.ChangeHandler(OnLanguageChanged));
	}

	/// <summary>
	/// The city outlives the panel, so the handlers Awake and OnAssignmentChanged added leave it
	/// and its potion here.
	/// </summary>
	[Lifecycle]
	private void OnDestroy()
	{
		Settings.RemoveLanguageChangedListener(new Settings.ChangeHandler(OnLanguageChanged));

		CityModel city = SessionManager.Instance().State();
		city.CurrentPotionChanged -= new DataCallback<Assignment>(OnAssignmentChanged);
		city.MissionStarted -= new EventHandler(OnMissionChanged);
		city.AgreementReplaced -= new EventHandler<ItemEventArgs>(OnItemChanged);
		city.Fairies.Selected -= new EventHandler<StockEventArgs>(OnStockChanged);
		city.Fairies.Deselected -= new EventHandler<StockEventArgs>(OnStockChanged);
		// Only the mission active at destruction is detached. The null-conditional skips this step
		// when no mission is active.
		city.ActiveMission?.RemoveStateChangedHandler(new EventHandler<EventArgsBox<SwitchMode>>(OnMissionStateChanged));
		if (potion != null)
		{
			potion.RemoveContributedHandler(new EventHandler<ContributedEventArgs>(OnAmountChanged));
			potion.RemoveEnhancedHandler(new EventHandler<TransferEventArgs>(OnEnhanced));
			potion.RemoveEnhanceFailedHandler(new EventHandler<ResultEventArgs>(OnEnhanceFailed));
			potion.RemoveSoldHandler(new EventHandler<IntervalEventArgs>(OnSoldOut));
		}
	}
	
	[Lifecycle]
	private void Update()
	{
		float dt = Time.deltaTime;
		if (sellingPrice.Update(dt))
			sellingPriceText.text = BinaryIO.Format(sellingPrice.GetValue());
	}

	/// <summary>
	/// Chances at or above ChanceValue.From(50) use a 2-second base and lower ones a 3-second base.
	/// Fairies then adjust the base by the potion's level.
	/// </summary>
	private float CalculateEnhanceGaugeDuration(ChanceValue chance)
	{
		StockCollection policies = SessionManager.Instance().State().Fairies;
		// A chance of exactly ChanceValue.From(50) takes the 2-second branch.
		if (chance >= ChanceValue.From(50))
		{
			return policies.PreviewByLevel(2.0f, SlotIndex.Slot4, potion.Source().Level);
		}
		else
		{
			return policies.PreviewByLevel(3.0f, SlotIndex.Slot4, potion.Source().Level);
		}
	}

	private void StartMaxLevelPotion(Equipment item)
	{
		// A sequence that is still waiting is stopped, so only the latest maxed potion shows its
		// item book and costume offer.
		if (maxLevelPotionCoroutine != null)
			StopCoroutine(maxLevelPotionCoroutine);

		maxLevelPotionCoroutine = ShowMaxLevelPotion(item);
		StartCoroutine(maxLevelPotionCoroutine);
	}

	/// <summary>
	/// After 0.5 s it shows the item book. It then offers at most one costume: the first not yet
	/// unlocked whose requiredLevel equals the stats' max level. A max level of 0 or below offers
	/// none.
	/// </summary>
	private IEnumerator ShowMaxLevelPotion(Equipment resultPotion)
	{
		yield return new WaitForSeconds(0.5f);

		Sound2D.Play(maxLevelPotionAudio);

		Dialogs.ShowItemBook(resultPotion, true);
		CityModel city = SessionManager.Instance().State();
		int maxLevel = city.Stats.CountMaxedPotions();
		if (maxLevel > 0)
		{
			CostumeReward[] candidates = Goods.GetCostumes();
			for (int index = 0; index < candidates.Length; index++)
			{
				CostumeReward candidate = candidates[index];
				// The match compares the count from CountMaxedPotions with each candidate's
				// RequiredStars.
				if (maxLevel != candidate.RequiredStars) continue;
				if (city.HasUnlockedCostume(candidate)) continue;
				// Button 0 opens the costumes dialog when the candidate's WearerId matches the
				// current character's id; otherwise it opens the characters dialog.
				if (city.Character.Id == candidate.WearerId)
				{
					Action<int> callback = res => { if (res == 0) Dialogs.ShowCostumesDialog(); };
					Dialogs.ShowMessageBoxWithButtons(Localizer.Get(StringTable.GetCachedString485()), 
						Localizer.Format(StringTable.GetCachedString486(), new object[] { ((Costume)candidate).GetName(), ((Costume)candidate.GetCharacter()).GetName() }), 
						Localizer.Get(StringTable.GetCachedString487()),
						Localizer.Get(StringTable.GetCachedString488()), Direction.Up, Direction.Down, callback);
				}
				else
				{
					Action<int> callback = res => { if (res == 0) Dialogs.ShowCharactersDialog(); };
					Dialogs.ShowMessageBoxWithButtons(Localizer.Get(StringTable.GetCachedString485()), 
						Localizer.Format(StringTable.GetCachedString486(), new object[] { ((Costume)candidate).GetName(), ((Costume)candidate.GetCharacter()).GetName() }), 
						Localizer.Get(StringTable.GetCachedString489()),
						Localizer.Get(StringTable.GetCachedString488()), Direction.Up, Direction.Down, callback);
				}
				break;
			}
		}
	}

	private void OnAssignmentChanged(object sender, EventArgsBox<Assignment> e)
	{
		OnAssignmentChanged(e.NewValue);
	}

	/// <summary>
	/// The sender is cast to CityModel, so this expects only the city's MissionStarted event. It
	/// attaches to the new active mission's state changes, and OnMissionStateChanged detaches again
	/// once that mission reports SwitchMode.Forced.
	/// </summary>
	private void OnMissionChanged(object sender, EventArgs e)
	{
		CityModel city = (CityModel)sender;
		city.ActiveMission.AddStateChangedHandler(new EventHandler<EventArgsBox<SwitchMode>>(OnMissionStateChanged));
		UpdateView();
	}

	private void OnMissionStateChanged(object sender, EventArgsBox<SwitchMode> e)
	{
		Contest contest = (Contest)sender;
		if (e.NewValue == SwitchMode.Forced)
			contest.RemoveStateChangedHandler(new EventHandler<EventArgsBox<SwitchMode>>(OnMissionStateChanged));
		UpdateView();
	}

	private void OnItemChanged(object sender, ItemEventArgs e)
	{
		UpdateView();
	}

	private void OnStockChanged(object sender, StockEventArgs e)
	{
		UpdateView();
	}

	/// <summary>
	/// A contribution changes only the amount, so this updates the animated price and the quest
	/// button, which depends on the amount, without a full UpdateView.
	/// </summary>
	private void OnAmountChanged(object sender, ContributedEventArgs e)
	{
		sellingPrice.SetValue(potion.Amount());
		UpdateSendToQuestClientButton();
	}

	private void OnEnhanced(object sender, TransferEventArgs e)
	{
		// The reward sequence runs only for a potion that cannot be enhanced further and that
		// Stats does not already contain.
		if (!e.Source.HasNextLevel() && !SessionManager.Instance().State().Stats.HasReachedLevel(e.Source))
			StartMaxLevelPotion(e.Source);
		// The success effect is enabled and the failure effect disabled, so only one is visible;
		// OnEnhanceFailed does the reverse.
		enhancedFx.gameObject.SetActive(true);
		enhanceFailedFx.gameObject.SetActive(false);
		enhancedFx.Play();
		Sound2D.Play(enhancedAudio);
	}

	private void OnEnhanceFailed(object sender, ResultEventArgs e)
	{
		enhancedFx.gameObject.SetActive(false);
		enhanceFailedFx.gameObject.SetActive(true);
		enhanceFailedFx.Play();
		Sound2D.Play(enhanceFailedAudio);
	}

	private void OnSoldOut(object sender, IntervalEventArgs e)
	{
		Sound2D.Play(sellAudio);
	}

	private void OnClickPotion()
	{
		// The item book opens only when the slot holds an item; UpdateView empties the slot when
		// there is no potion.
		if (potionSlot.GetItem() != null)
			Dialogs.ShowItemBook(potionSlot.GetItem(), false);
	}

	private void OnClickEnhanceButton()
	{
		StartEnhance();
	}

	private void OnClickSellButton()
	{
		// With auto-save enabled, the button only plays a click and opens the inbox dialog.
		// Otherwise the potion is sold and the game is saved at once.
		if (Settings.IsAutoSaveEnabled())
		{
			Sound2D.Play(StandardButton.Click);
			Dialogs.ShowInboxDialog();
		}
		else
		{
			potion.Sell();
			GameSystem.GetInstance().SaveGame();
		}
	}

	private void OnClickSendToQuestClient()
	{
		// As with selling, delivery is followed by an immediate save.
		potion.DeliverToMission();
		GameSystem.GetInstance().SaveGame();
	}

	private void OnClickUpgrades()
	{
		Dialogs.ShowUpgradesDialog();
	}

	private void OnLanguageChanged()
	{
		this.UpdateView();
	}
}

}
