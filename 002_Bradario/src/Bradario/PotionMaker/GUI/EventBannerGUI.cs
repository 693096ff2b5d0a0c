/*
 * Pairs of Unity UI components serve several events. For each event there is a banner button that
 * opens that event's information dialog and an information panel that feeds the base
 * EventInformationGUI with counts, a start time and support potion types, all read from the
 * event's static class. Both kinds subscribe the inherited OnEventAvailableStatusChanged to the
 * event's AvailableStatusChanged. Buttons do this from Start to OnDestroy, so they hear changes
 * even while disabled. Panels do it from OnEnable to OnDisable, so only active panels are
 * notified. The third event's panel also wires three extra buttons in Awake and overrides refresh
 * to show a fixed UTC period in local time, showing its rewards button only inside that period.
 */
namespace Bradario.PotionMaker.GUI
{
  using Live2DModel.EventCollaborationPotion;
  using Live2DModel.FirstEvent;
  using Live2DModel.SecondEvent;
  using Live2DModel.ThirdEvent;
  using Live2DModel.XXXEvent;
  using Live2DModel.YYYEvent;
  using System;
  using UnityEngine;
  using UnityEngine.UI;

  /// <summary>
  /// Banner button for FirstEvent: a click opens the information dialog, and the base class gets
  /// availability through isAvailable.
  /// </summary>
  public sealed class FirstEventButtonGUI : EventButtonGUI
  {
    #region Methods (4)

    // Public Methods (1) 

    public override void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData)
    {
      Dialogs.ShowFirstEventInformationDialog();
    }

    // Protected Methods (1) 

    protected override bool isAvailable
    {
      get { return FirstEvent.IsAvailable; }
    }

    // Private Methods (2) 

    private void OnDestroy()
    {
      // Removes the handler that Start added; without this the static event keeps calling into a
      // destroyed component.
      FirstEvent.AvailableStatusChanged -= OnEventAvailableStatusChanged;
    }

    private void Start()
    {
      // The subscription lasts from Start until OnDestroy, so availability changes reach the
      // button even while it is inactive.
      FirstEvent.AvailableStatusChanged += OnEventAvailableStatusChanged;
    }

    #endregion Methods
  }

  /// <summary>
  /// Information panel for FirstEvent; every value the base class needs is read live from
  /// FirstEvent on each access rather than cached.
  /// </summary>
  public sealed class FirstEventInformationGUI : EventInformationGUI
  {
    #region Methods (9)

    // Protected Methods (7) 

    protected override int alreadyInUseCount
    {
      // Returns the total collaboration present count, not a separate in-use figure.
      get { return FirstEvent.CollaborationPresentTotalCount; }
    }

    protected override int alreadyPresentCount
    {
      get { return FirstEvent.CollaborationPresentPresentedCount; }
    }

    protected override int availableCount
    {
      get { return FirstEvent.CollaborationPresentAvailableCount; }
    }

    /// <summary>
    /// Returns the same value as availableCount; both read CollaborationPresentAvailableCount.
    /// </summary>
    protected override int receiveableCount
    {
      get { return FirstEvent.CollaborationPresentAvailableCount; }
    }

    protected override DateTime startDateTime
    {
      get { return FirstEvent.StartDateTime; }
    }

    protected override PotionType supportPlayablePotionType
    {
      // The event stores collaboration present ids, which PotionTypeUtility.From maps to potion
      // types on every read.
      get { return PotionTypeUtility.From(FirstEvent.SupportPlayableCollaborationPresentId); }
    }

    protected override PotionType supportPresentPotionType
    {
      get { return PotionTypeUtility.From(FirstEvent.SupportPresentCollaborationPresentId); }
    }

    // Protected Methods (2) 

    protected override void OnDisable()
    {
      // Base cleanup runs first; unsubscribing here pairs with OnEnable so each enable/disable
      // cycle adds and removes exactly one handler.
      base.OnDisable();
      FirstEvent.AvailableStatusChanged -= OnEventAvailableStatusChanged;
    }

    protected override void OnEnable()
    {
      base.OnEnable();
      // Subscribing in OnEnable rather than Awake means a hidden panel gets no status
      // notifications.
      FirstEvent.AvailableStatusChanged += OnEventAvailableStatusChanged;
    }

    #endregion Methods
  }

  /// <summary>
  /// Banner button for SecondEvent, built the same way as the FirstEvent button.
  /// </summary>
  public sealed class SecondEventButtonGUI : EventButtonGUI
  {
    #region Methods (4)

    // Public Methods (1) 

    public override void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData)
    {
      Dialogs.ShowSecondEventInformationDialog();
    }

    // Protected Methods (1) 

    protected override bool isAvailable
    {
      get { return SecondEvent.IsAvailable; }
    }

    // Private Methods (2) 

    private void OnDestroy()
    {
      // Pairs with the subscription in Start.
      SecondEvent.AvailableStatusChanged -= OnEventAvailableStatusChanged;
    }

    private void Start()
    {
      SecondEvent.AvailableStatusChanged += OnEventAvailableStatusChanged;
    }

    #endregion Methods
  }

  /// <summary>
  /// Information panel for SecondEvent; the getters mirror the FirstEvent panel with SecondEvent as
  /// the source.
  /// </summary>
  public sealed class SecondEventInformationGUI : EventInformationGUI
  {
    #region Methods (9)

    // Protected Methods (7) 

    protected override int alreadyInUseCount
    {
      get { return SecondEvent.CollaborationPresentTotalCount; }
    }

    protected override int alreadyPresentCount
    {
      get { return SecondEvent.CollaborationPresentPresentedCount; }
    }

    protected override int availableCount
    {
      get { return SecondEvent.CollaborationPresentAvailableCount; }
    }

    protected override int receiveableCount
    {
      // Same value as availableCount.
      get { return SecondEvent.CollaborationPresentAvailableCount; }
    }

    protected override DateTime startDateTime
    {
      get { return SecondEvent.StartDateTime; }
    }

    protected override PotionType supportPlayablePotionType
    {
      get { return PotionTypeUtility.From(SecondEvent.SupportPlayableCollaborationPresentId); }
    }

    protected override PotionType supportPresentPotionType
    {
      get { return PotionTypeUtility.From(SecondEvent.SupportPresentCollaborationPresentId); }
    }

    // Protected Methods (2) 

    protected override void OnDisable()
    {
      base.OnDisable();
      SecondEvent.AvailableStatusChanged -= OnEventAvailableStatusChanged;
    }

    protected override void OnEnable()
    {
      base.OnEnable();
      // Added on enable and removed in OnDisable.
      SecondEvent.AvailableStatusChanged += OnEventAvailableStatusChanged;
    }

    #endregion Methods
  }

  /// <summary>
  /// Banner button for ThirdEvent, built the same way as the other event buttons.
  /// </summary>
  public sealed class ThirdEventButtonGUI : EventButtonGUI
  {
    #region Methods (4)

    // Public Methods (1) 

    public override void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData)
    {
      Dialogs.ShowThirdEventInformationDialog();
    }

    // Protected Methods (1) 

    protected override bool isAvailable
    {
      get { return ThirdEvent.IsAvailable; }
    }

    // Private Methods (2) 

    private void OnDestroy()
    {
      ThirdEvent.AvailableStatusChanged -= OnEventAvailableStatusChanged;
    }

    private void Start()
    {
      ThirdEvent.AvailableStatusChanged += OnEventAvailableStatusChanged;
    }

    #endregion Methods
  }

  /// <summary>
  /// ThirdEvent panel: along with the shared getters it adds reward, follow and retweet buttons and
  /// its own period display and rewards-button visibility in refresh.
  /// </summary>
  public sealed class ThirdEventInformationGUI : EventInformationGUI
  {
    #region Fields (3)

    /// <summary>
    /// These three buttons are assigned in the Inspector; Awake dereferences all of them, so an
    /// unassigned one throws there.
    /// </summary>
    public Button receiveRewardsButton;
    public Button followButton;
    public Button retweetButton;

    #endregion Fields

    #region Methods (13)

    // Private Methods (2) 

    private void button_Follow_Click()
    {
      // Opens the URL held in the localized strings with the platform's default handler.
      Application.OpenURL(I18N.Urls.ThirdEventFollowUrl);
    }

    private void button_Retweet_Click()
    {
      Application.OpenURL(I18N.Urls.ThirdEventRetweetUrl);
    }

    // Protected Methods (8) 

    protected override int alreadyInUseCount
    {
      get { return ThirdEvent.CollaborationPresentTotalCount; }
    }

    protected override int alreadyPresentCount
    {
      get { return ThirdEvent.CollaborationPresentPresentedCount; }
    }

    protected override int availableCount
    {
      get { return ThirdEvent.CollaborationPresentAvailableCount; }
    }

    protected override void Awake()
    {
      base.Awake();
      // Listeners are added once in Awake and never removed, which suits buttons owned by this
      // same object.
      receiveRewardsButton.onClick.AddListener(Dialogs.ShowThirdEventReceiveRewardsDialog);
      followButton.onClick.AddListener(button_Follow_Click);
      retweetButton.onClick.AddListener(button_Retweet_Click);
    }

    protected override int receiveableCount
    {
      // Same value as availableCount.
      get { return ThirdEvent.CollaborationPresentAvailableCount; }
    }

    protected override DateTime startDateTime
    {
      get { return ThirdEvent.StartDateTime; }
    }

    protected override PotionType supportPlayablePotionType
    {
      get { return PotionTypeUtility.From(ThirdEvent.SupportPlayableCollaborationPresentId); }
    }

    protected override PotionType supportPresentPotionType
    {
      get { return PotionTypeUtility.From(ThirdEvent.SupportPresentCollaborationPresentId); }
    }

    // Protected Methods (3) 

    protected override void OnDisable()
    {
      base.OnDisable();
      // Pairs with the subscription in OnEnable.
      ThirdEvent.AvailableStatusChanged -= OnEventAvailableStatusChanged;
    }

    protected override void OnEnable()
    {
      base.OnEnable();
      ThirdEvent.AvailableStatusChanged += OnEventAvailableStatusChanged;
    }

    protected override void refresh()
    {
      base.refresh();
      // The period is fixed here instead of coming from ThirdEvent.StartDateTime; both bounds are
      // midnight values treated as UTC.
      var utcStartedAt = new DateTime(2015, 5, 17);
      // The end bound is midnight at the start of 1 June UTC.
      var utcEndedAt = new DateTime(2015, 6, 1);
      var utcNow = DateTime.UtcNow;
      // Offset of the device's local zone from UTC, taken from one clock read. At UTC+9 it is 9
      // hours, and a start at midnight UTC shows as 09時00分00秒.
      var localDiffTimeSpan = utcNow.ToLocalTime() - utcNow;

      // Adding the current offset turns the UTC values into local wall-clock times, so at UTC+9
      // the start becomes 17 May 09:00. The offset is the one in force now, not the one in force
      // on the period's dates.
      var localStartedAt = utcStartedAt + localDiffTimeSpan;
      var localEndAt = utcEndedAt + localDiffTimeSpan;

      // periodText comes from the base class and may be absent on some layouts, so the text is
      // only written when it exists.
      if (periodText != null)
      {
        // The month and day are not padded while the time parts have two digits, so at UTC+9 the
        // start reads 5月17日09時00分00秒.
        var startedAtText = string.Format("{0}月{1}日{2:00}時{3:00}分{4:00}秒", localStartedAt.Month, localStartedAt.Day, localStartedAt.Hour, localStartedAt.Minute, localStartedAt.Second);
        var endedAtText = string.Format("{0}月{1}日{2:00}時{3:00}分{4:00}秒", localEndAt.Month, localEndAt.Day, localEndAt.Hour, localEndAt.Minute, localEndAt.Second);
        // The localized EventPeriod pattern places the start and end strings.
        periodText.text = SR.Format(I18N.EventPeriod, startedAtText, endedAtText);
      }

      // Both bounds are inclusive and the test uses UTC values, so the device's time zone changes
      // only the displayed text, never whether rewards are offered.
      var isAvailable = (utcStartedAt <= utcNow && utcNow <= utcEndedAt);

      // The rewards button follows the period only when at least one costume requirement marker is
      // active; if both are active, both checks set the same value.
      if (costumeRequirement1.activeSelf)
      {
        receiveRewardsButton.gameObject.SetActive(isAvailable);
      }

      if (costumeRequirement2.activeSelf)
      {
        receiveRewardsButton.gameObject.SetActive(isAvailable);
      }

      // With neither requirement shown, the button stays hidden even inside the period.
      if (!costumeRequirement1.activeSelf && !costumeRequirement2.activeSelf)
      {
        receiveRewardsButton.gameObject.SetActive(false);
      }
    }

    #endregion Methods
  }

  /// <summary>
  /// Banner button for XXXEvent, built the same way as the other event buttons.
  /// </summary>
  public sealed class XXXEventButtonGUI : EventButtonGUI
  {
    #region Methods (4)

    // Public Methods (1) 

    public override void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData)
    {
      Dialogs.ShowXXXEventInformationDialog();
    }

    // Protected Methods (1) 

    protected override bool isAvailable
    {
      get { return XXXEvent.IsAvailable; }
    }

    // Private Methods (2) 

    private void OnDestroy()
    {
      // Pairs with the subscription in Start.
      XXXEvent.AvailableStatusChanged -= OnEventAvailableStatusChanged;
    }

    private void Start()
    {
      XXXEvent.AvailableStatusChanged += OnEventAvailableStatusChanged;
    }

    #endregion Methods
  }

  /// <summary>
  /// Information panel for XXXEvent, reading every value from XXXEvent.
  /// </summary>
  public sealed class XXXEventInformationGUI : EventInformationGUI
  {
    #region Methods (9)

    // Protected Methods (7) 

    protected override int alreadyInUseCount
    {
      get { return XXXEvent.CollaborationPresentTotalCount; }
    }

    protected override int alreadyPresentCount
    {
      get { return XXXEvent.CollaborationPresentPresentedCount; }
    }

    protected override int availableCount
    {
      get { return XXXEvent.CollaborationPresentAvailableCount; }
    }

    protected override int receiveableCount
    {
      // Same value as availableCount.
      get { return XXXEvent.CollaborationPresentAvailableCount; }
    }

    protected override DateTime startDateTime
    {
      get { return XXXEvent.StartDateTime; }
    }

    protected override PotionType supportPlayablePotionType
    {
      get { return PotionTypeUtility.From(XXXEvent.SupportPlayableCollaborationPresentId); }
    }

    protected override PotionType supportPresentPotionType
    {
      get { return PotionTypeUtility.From(XXXEvent.SupportPresentCollaborationPresentId); }
    }

    // Protected Methods (2) 

    protected override void OnDisable()
    {
      base.OnDisable();
      XXXEvent.AvailableStatusChanged -= OnEventAvailableStatusChanged;
    }

    protected override void OnEnable()
    {
      base.OnEnable();
      // Added on enable and removed in OnDisable.
      XXXEvent.AvailableStatusChanged += OnEventAvailableStatusChanged;
    }

    #endregion Methods
  }

  /// <summary>
  /// Banner button for YYYEvent, built the same way as the other event buttons.
  /// </summary>
  public sealed class YYYEventButtonGUI : EventButtonGUI
  {
    #region Methods (4)

    // Public Methods (1) 

    public override void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData)
    {
      Dialogs.ShowYYYEventInformationDialog();
    }

    // Protected Methods (1) 

    protected override bool isAvailable
    {
      get { return YYYEvent.IsAvailable; }
    }

    // Private Methods (2) 

    private void OnDestroy()
    {
      // Pairs with the subscription in Start.
      YYYEvent.AvailableStatusChanged -= OnEventAvailableStatusChanged;
    }

    private void Start()
    {
      YYYEvent.AvailableStatusChanged += OnEventAvailableStatusChanged;
    }

    #endregion Methods
  }

  /// <summary>
  /// Information panel for YYYEvent, reading every value from YYYEvent.
  /// </summary>
  public sealed class YYYEventInformationGUI : EventInformationGUI
  {
    #region Methods (9)

    // Protected Methods (7) 

    protected override int alreadyInUseCount
    {
      get { return YYYEvent.CollaborationPresentTotalCount; }
    }

    protected override int alreadyPresentCount
    {
      get { return YYYEvent.CollaborationPresentPresentedCount; }
    }

    protected override int availableCount
    {
      get { return YYYEvent.CollaborationPresentAvailableCount; }
    }

    protected override int receiveableCount
    {
      // Same value as availableCount.
      get { return YYYEvent.CollaborationPresentAvailableCount; }
    }

    protected override DateTime startDateTime
    {
      get { return YYYEvent.StartDateTime; }
    }

    protected override PotionType supportPlayablePotionType
    {
      get { return PotionTypeUtility.From(YYYEvent.SupportPlayableCollaborationPresentId); }
    }

    protected override PotionType supportPresentPotionType
    {
      get { return PotionTypeUtility.From(YYYEvent.SupportPresentCollaborationPresentId); }
    }

    // Protected Methods (2) 

    protected override void OnDisable()
    {
      base.OnDisable();
      YYYEvent.AvailableStatusChanged -= OnEventAvailableStatusChanged;
    }

    protected override void OnEnable()
    {
      base.OnEnable();
      // Added on enable and removed in OnDisable.
      YYYEvent.AvailableStatusChanged += OnEventAvailableStatusChanged;
    }

    #endregion Methods
  }
}
