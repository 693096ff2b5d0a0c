/*
 * Keeps a stack of dialogs as children of one host object and opens them from prefabs. Each Show
 * call copies a prefab, puts it under the host, tints the host's backdrop Graphic, turns the host
 * on and raises DialogOpened. Closing goes through CloseDialog, which detaches and destroys the
 * dialog, turns the host off once no children remain, raises DialogClosed and may unload unused
 * assets. Most static entry points fetch a prefab from dialogPrefabs by a StringTable key, cast
 * the returned DialogBase to the expected GUI type and pass it data. A click on the host closes
 * the topmost active dialog.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

using Galvovia;

using StringTables;
using Collections;
using Bindings;
using Errors;
using App.Engine.Model;
using App.Engine.Events;
using Callbacks;

namespace Bradario.PotionMaker.GUI {
    public sealed partial class Dialogs : ServiceLocator<Dialogs>, IPointerClickHandler {
        /// <summary>
        /// Maps StringTable keys to dialog prefabs. InstantiateFromDictionary reads it, and several
        /// keys are shared: key 517 serves both help entry points and key 529 both exploration
        /// entry points.
        /// </summary>
        public AssetDictionary dialogPrefabs;
        /// <summary>
        /// These three prefabs are assigned directly and passed straight to Show, so they bypass
        /// the dictionary lookup.
        /// </summary>
        public GameObject miscellaneousPrefab;
        public GameObject upgradesPrefab;
        public GameObject statsPrefab;

        /// <summary>
        /// Cached in Awake. Whether this object is active is the single flag that IsShowing reads
        /// and that Show and CloseDialog toggle.
        /// </summary>
        private GameObject hostObject;
        /// <summary>
        /// Parent of every open dialog. Sibling order is the stacking order that GetTopDialog
        /// relies on.
        /// </summary>
        private Transform hostTransform;
        /// <summary>
        /// Backdrop on the host. Its colour is rewritten by each Show call and is never reset on
        /// close.
        /// </summary>
        private Graphic graphic;

        /// <summary>
        /// Static, so a subscriber does not need a reference to the instance. The sender is the
        /// Dialogs component.
        /// </summary>
        public static event System.EventHandler DialogOpened;
        public static event System.EventHandler DialogClosed;

        /// <summary>
        /// Returns false when there is no instance. Otherwise the host is active from the first
        /// Show until CloseDialog removes the last child.
        /// </summary>
        public static bool IsShowing() {
            return Instance != null && Instance.hostObject.activeSelf;
        }

        /// <summary>
        /// Walks children from last to first because SetParent appends, so the newest dialog is the
        /// last sibling. Inactive children and children without a DialogBase are skipped. For
        /// example, with children [A active, B inactive, C active with no DialogBase], C and B are
        /// passed over and A is returned. Returns null when nothing matches.
        /// </summary>
        public static DialogBase GetTopDialog() {
            Transform container = Instance.hostTransform;
            for (int i = container.childCount  - 1; i >= 0; i--) {
                Transform child = container.GetChild(i);
                GameObject dialog = child.gameObject;
                if (!dialog.activeSelf) continue;
                DialogBase behaviour = dialog.GetComponent<DialogBase>();
                if (behaviour != null) return behaviour;
            }
            return null;
        }

        [Lifecycle]
        protected override void Awake() {
            // Runs the locator's own Awake before the cached references are taken.
            base.Awake();
            hostObject = gameObject;
            hostTransform = transform;
            graphic = GetComponent<Graphic>();
        }

        [Lifecycle]
        void Start() {
            // Start runs after Awake and before the first frame. A dialog shown between those two
            // points would be hidden again here.
            hostObject.SetActive(false);
        }

        private DialogBase InstantiateFromDictionary(string aDialogName) {
            // Returns the new dialog's DialogBase so that callers can cast it to their specific
            // GUI type.
            return Show((GameObject) dialogPrefabs[aDialogName]);
        }

        private DialogBase Show(GameObject dialog) {
            // The copy starts out unparented. It is attached to the host only after the hideOthers
            // step.
            GameObject instance = Instantiate(dialog);
            // The container is reached through this.hostTransform.
            Transform dialogTransform = instance.transform;
            DialogBase behaviour = instance.GetComponent<DialogBase>();
            // Gives the dialog a reference back to this manager. CloseDialog is internal and takes
            // the dialog itself as its argument.
            behaviour.Manager = this;

            // Runs before the new dialog is parented, so the new dialog is not among the children
            // that get hidden.
            if (behaviour.hideOthers) {
                EffectUtility.HideChildren(this.hostTransform);
            }
            // worldPositionStays is false, so the prefab's local layout is kept relative to the
            // host. Being the last sibling makes the dialog the top one.
            dialogTransform.SetParent(this.hostTransform, false);
            instance.SetActive(true);
            // Replaces the name Unity gives the copy with the prefab's own name.
            instance.name = dialog.name;
            // The most recently shown dialog decides the backdrop: black at 0.65 alpha, or fully
            // transparent. A dialog underneath does not get its setting back when the top one
            // closes.
            if (behaviour.darkBackground) {
                graphic.color = new Color(0.0f, 0.0f, 0.0f, 0.65f);
            } else {
                graphic.color = new Color(0.0f, 0.0f, 0.0f, 0.0f);
            }
            // The host is turned on only after the child is attached and the backdrop is set.
            hostObject.SetActive(true);
            if (DialogOpened != null) DialogOpened(this, System.EventArgs.Empty);
            return behaviour;
        }

        internal void CloseDialog(DialogBase behaviour) {
            // The flag is read now because the component is gone once the object is destroyed.
            bool unload = behaviour.unloadUnusedAssets;
            // Destroy takes effect at the end of the frame. Detaching first makes the childCount
            // check below already exclude this dialog. Without it, closing the last dialog would
            // leave the host active.
            behaviour.transform.SetParent(null, false);
            Destroy(behaviour.gameObject);
            if (hostTransform.childCount == 0) hostObject.SetActive(false);
            if (DialogClosed != null) DialogClosed(this, System.EventArgs.Empty);
            // Runs last, after listeners have handled the close event.
            if (unload) Resources.UnloadUnusedAssets();
        }

        public void OnPointerClick(PointerEventData eventData) {
            // Clicking the host outside any dialog closes only the top active dialog. Nothing
            // happens when there is none.
            DialogBase dialog = GetTopDialog();
            if (dialog != null) dialog.Close();
        }

        public static GameObject ShowPrefabDialog(GameObject aPrefab) {
            // Returns the GameObject rather than the DialogBase, for callers that work with the
            // object directly.
            return Instance.Show(aPrefab).gameObject;
        }

        public static void ShowMiscellaneousDialog() {
            Dialogs instance = Instance;
            instance.Show(instance.miscellaneousPrefab);
        }

        public static void ShowUpgradesDialog() {
            Dialogs instance = Instance;
            instance.Show(instance.upgradesPrefab);
        }

        public static void ShowSkillDialog() {
            Dialogs instance = Instance;
            instance.InstantiateFromDictionary(StringTable.GetCachedString510());
        }

        public static void ShowStatsDialog() {
            Dialogs instance = Instance;
            instance.Show(instance.statsPrefab);
        }

        public static void ShowPotionDialog() {
            Dialogs instance = Instance;
            instance.InstantiateFromDictionary(StringTable.GetCachedString511());
        }

        public static void ShowInAppProductsDialog() {
            Dialogs instance = Instance;
            instance.InstantiateFromDictionary(StringTable.GetCachedString512());
        }

        public static void ShowCharactersDialog() {
            Dialogs instance = Instance;
            instance.InstantiateFromDictionary(StringTable.GetCachedString513());
        }

        public static void CloseCharactersDialogs() {
            // Closes every child that EnumerateChildren yields as CharactersGUI. Other dialogs are
            // left open.
            foreach (CharactersGUI gui in Instance.EnumerateChildren<CharactersGUI>()) {
                gui.Close();
            }
        }

        public static void ShowCostumesDialog() {
            Dialogs instance = Instance;
            instance.InstantiateFromDictionary(StringTable.GetCachedString457());
        }

        public static void CloseCostumesDialogs() {
            foreach (CostumesGUI gui in Instance.EnumerateChildren<CostumesGUI>()) gui.Close();
        }

        public static void ShowFairiesDialog() {
            Dialogs instance = Instance;
            instance.InstantiateFromDictionary(StringTable.GetCachedString458());
        }

        public static void CloseFairiesDialogs() {
            foreach (FairiesGUI gui in Instance.EnumerateChildren<FairiesGUI>()) {
                gui.Close();
            }
        }

        public static void ShowAchievementDialog() {
            Dialogs instance = Instance;
            instance.InstantiateFromDictionary(StringTable.GetCachedString514());
        }

        public static void ShowMailDialog(RemoteRequests aRequest) {
            Dialogs instance = Instance;
            // The as-cast gives null if the prefab's DialogBase is of another type. The dialog is
            // then still shown, but Show(aRequest) is not called.
            MailGUI gui = instance.InstantiateFromDictionary(StringTable.GetCachedString515()) as MailGUI;
            if (gui != null) gui.Show(aRequest);
        }

        public static void ShowFriendDialog() {
            Dialogs instance = Instance;
            instance.InstantiateFromDictionary(StringTable.GetCachedString516());
        }

        public static void CloseContestDialogs() {
            foreach (ContestGUI gui in Instance.EnumerateChildren<ContestGUI>()) {
                gui.Close();
            }
        }

        public static void ShowHelpDialog() {
            Dialogs instance = Instance;
            instance.InstantiateFromDictionary(StringTable.GetCachedString517());
        }

        public static void ShowHelpDialogWithTopic(string aCategory) {
            Dialogs instance = Instance;
            // Same prefab as ShowHelpDialog. It then jumps to the given category if the cast
            // succeeds.
            HelpGUI gui = instance.InstantiateFromDictionary(StringTable.GetCachedString517()) as HelpGUI;
            if (gui != null) {
                gui.ShowTopic(aCategory);
            }
        }

        /// <summary>
        /// The state picks the kind of quest window. The option's type picks the information
        /// prefab, and Outcome picks completed or processed. Values not listed show nothing.
        /// </summary>
        public static void ShowQuestDialog(Contest aQuest) {
            switch (aQuest.GetState()) {
                case SwitchMode.Off:
                case SwitchMode.On:
                    // This inner switch has no default, so a Prototype type outside the five cases
                    // returns without opening anything. Updated and Deleted share the magical
                    // prefab.
                    switch (aQuest.Prototype().Type) {
                        case EventKind.Created:
                            ShowPhysicalQuest(aQuest);
                            break;
                        case EventKind.Updated:
                        case EventKind.Deleted:
                            ShowMagicalQuest(aQuest);
                            break;
                        case EventKind.Moved:
                            ShowPotionQuest(aQuest);
                            break;
                        case EventKind.Renamed:
                            ShowExplorationQuest(aQuest);
                            break;
                        case EventKind.Shared:
                            ShowItemQuest(aQuest);
                            break;
                    }
                    break;
                // Auto and Manual both open the progressing view, whatever the quest's type.
                case SwitchMode.Auto:
                case SwitchMode.Manual:
                    ShowQuestProgressing(aQuest);
                    break;
                case SwitchMode.Forced:
                    // Default, Ascending and ByDate lead to ShowQuestCompleted. Descending and
                    // ByName lead to ShowQuestProcessed. Any other value opens nothing.
                    switch (aQuest.Outcome) {
                        case SortOrder.Default:
                        case SortOrder.Ascending:
                            ShowQuestCompleted(aQuest);
                            break;
                        case SortOrder.Descending:
                        case SortOrder.ByName:
                            ShowQuestProcessed(aQuest);
                            break;
                        case SortOrder.ByDate:
                            ShowQuestCompleted(aQuest);
                            break;
                    }
                    break;
            }
        }

        private static void ShowPhysicalQuest(Contest aQuest) {
            Dialogs instance = Instance;
            // Each of the five information views differs only in its prefab key. All of them cast
            // to QuestInformationGUI and call ShowQuest.
            QuestInformationGUI gui = instance.InstantiateFromDictionary(StringTable.GetCachedString518()) as QuestInformationGUI;
            if (gui != null) gui.ShowQuest(aQuest);
        }

        private static void ShowMagicalQuest(Contest aQuest) {
            Dialogs instance = Instance;
            QuestInformationGUI gui = instance.InstantiateFromDictionary(StringTable.GetCachedString519()) as QuestInformationGUI;
            if (gui != null) gui.ShowQuest(aQuest);
        }

        private static void ShowPotionQuest(Contest aQuest) {
            Dialogs instance = Instance;
            QuestInformationGUI gui = instance.InstantiateFromDictionary(StringTable.GetCachedString520()) as QuestInformationGUI;
            if (gui != null) gui.ShowQuest(aQuest);
        }

        private static void ShowExplorationQuest(Contest aQuest) {
            Dialogs instance = Instance;
            QuestInformationGUI gui = instance.InstantiateFromDictionary(StringTable.GetCachedString521()) as QuestInformationGUI;
            if (gui != null) gui.ShowQuest(aQuest);
        }

        private static void ShowItemQuest(Contest aQuest) {
            Dialogs instance = Instance;
            QuestInformationGUI gui = instance.InstantiateFromDictionary(StringTable.GetCachedString522()) as QuestInformationGUI;
            if (gui != null) gui.ShowQuest(aQuest);
        }

        private static void ShowQuestProgressing(Contest aQuest) {
            Dialogs instance = Instance;
            QuestProgressingGUI gui = instance.InstantiateFromDictionary(StringTable.GetCachedString523()) as QuestProgressingGUI;
            if (gui != null) gui.ShowQuest(aQuest);
        }

        private static void ShowQuestCompleted(Contest aQuest) {
            Dialogs instance = Instance;
            // Shares its prefab key with ShowQuestProcessed. The only difference is that Setup is
            // called here and ShowResult there.
            QuestCompleteGUI gui = instance.InstantiateFromDictionary(GetQuestCompleteResourceKey(aQuest)) as QuestCompleteGUI;
            if (gui != null) gui.Setup(aQuest);
        }

        private static void ShowQuestProcessed(Contest aQuest) {
            Dialogs instance = Instance;
            QuestCompleteGUI gui = instance.InstantiateFromDictionary(GetQuestCompleteResourceKey(aQuest)) as QuestCompleteGUI;
            if (gui != null) gui.ShowResult(aQuest);
        }

        /// <summary>
        /// The completion prefab depends on whether the client is an explorer, deployed by hand.
        /// The same key serves both completed and processed views.
        /// </summary>
        private static string GetQuestCompleteResourceKey(Contest aQuest) {
            return aQuest.Template().CanExplore ? StringTable.GetCachedString524() : StringTable.GetCachedString525();
        }

        public static void CloseQuestInformations() {
            foreach (QuestInformationGUI gui in Instance.EnumerateChildren<QuestInformationGUI>()) {
                gui.Close();
            }
        }

        public static void ShowExplorableZones(ItemSlot anExplorer, ExplorationKind aKind) {
            Dialogs instance = Instance;
            // Opens the zone list for one explorer and kind. CloseExplorableZonesDialogs closes it
            // again by type.
            ExplorableZonesGUI gui = instance.InstantiateFromDictionary(StringTable.GetCachedString526()) as ExplorableZonesGUI;
            if (gui != null) gui.Setup(anExplorer, aKind);
        }

        public static void CloseExplorableZonesDialogs() {
            foreach (ExplorableZonesGUI gui in Instance.EnumerateChildren<ExplorableZonesGUI>()) {
                gui.Close();
            }
        }

        public static void ShowExplorationReady(SlotState anExplorationZone, ItemSlot anExplorer, ExplorationKind aKind) {
            Dialogs instance = Instance;
            ExplorationReadyGUI gui = instance.InstantiateFromDictionary(StringTable.GetCachedString527()) as ExplorationReadyGUI;
            // Passes the chosen zone, the explorer and the kind together to the ready view.
            if (gui != null) gui.Show(anExplorationZone, anExplorer, aKind);
        }

        public static void ShowExplorationStart(Crop exploration) {
            Dialogs instance = Instance;
            ExplorationStartGUI gui = instance.InstantiateFromDictionary(StringTable.GetCachedString528()) as ExplorationStartGUI;
            if (gui != null) gui.Setup(exploration);
        }

        public static void ShowExplorationsPanel() {
            Dialogs instance = Instance;
            // Uses the same prefab as ShowExplorations but skips SelectExplorer, so the panel
            // opens without an explorer selected.
            instance.InstantiateFromDictionary(StringTable.GetCachedString529());
        }

        public static void ShowExplorations(ItemSlot anExplorer) {
            Dialogs instance = Instance;
            ExplorationsGUI gui = instance.InstantiateFromDictionary(StringTable.GetCachedString529()) as ExplorationsGUI;
            if (gui != null) gui.SelectExplorer(anExplorer);
        }

        public static void ShowArchiveDialog() {
            Dialogs instance = Instance;
            instance.InstantiateFromDictionary(StringTable.GetCachedString530());
        }

        public static void ShowArchiveLoaderDialog() {
            Dialogs instance = Instance;
            instance.InstantiateFromDictionary(StringTable.GetCachedString531());
        }

        public static void ShowRemoteEvent(TimedOffer anEvent) {
            Dialogs instance = Instance;

            // Legendary uses the coupon GUI type. Hidden and Locked each have their own key. The
            // default case covers every other Kind with a fourth key.
            switch (anEvent.Kind) {
                case Category.Legendary: {
                    ThirdPartyCouponEventInformationGUI gui = instance.InstantiateFromDictionary(StringTable.GetCachedString532()) as ThirdPartyCouponEventInformationGUI;
                    if (gui != null) gui.Show(anEvent);
                } break;
                case Category.Hidden: {
                    RemoteEventInformationGUI gui = instance.InstantiateFromDictionary(StringTable.GetCachedString533()) as RemoteEventInformationGUI;
                    if (gui != null) gui.Show(anEvent);
                } break;
                case Category.Locked: {
                    RemoteEventInformationGUI gui = instance.InstantiateFromDictionary(StringTable.GetCachedString534()) as RemoteEventInformationGUI;
                    if (gui != null) gui.Show(anEvent);
                } break;
                default: {
                    RemoteEventInformationGUI gui = instance.InstantiateFromDictionary(StringTable.GetCachedString535()) as RemoteEventInformationGUI;
                    if (gui != null) gui.Show(anEvent);
                } break;
            }
        }

        public static void ShowItemBook(IPotionItem aSource, bool aDisplayInfoOnOpened = false) {
            Dialogs instance = Instance;
            ItemBookGUI gui = instance.InstantiateFromDictionary(StringTable.GetCachedString536()) as ItemBookGUI;
            if (gui != null) gui.ShowItem(aSource, aDisplayInfoOnOpened);
        }

        public static void ShowFairyBook(FairyData aSource, bool aDisplayInfoOnOpened = false, int aLevelUp = 0) {
            Dialogs instance = Instance;
            FairyBookGUI gui = instance.InstantiateFromDictionary(StringTable.GetCachedString537()) as FairyBookGUI;
            if (gui != null) gui.ShowFairyDetails(aSource, aDisplayInfoOnOpened, aLevelUp);
        }

        public static void ShowMessageBox(string aHeader, string aMessage, string aCancelButtonLabel = null, System.Action aClosedCallback = null) {
            Dialogs instance = Instance;
            MessageBoxGUI gui = instance.InstantiateFromDictionary(StringTable.GetCachedString538()) as MessageBoxGUI;
            if (gui != null) {
                // A null label is replaced by a localized default. An empty string is kept as
                // given.
                aCancelButtonLabel = aCancelButtonLabel ?? Localizer.Get(StringTable.GetCachedString539());
                // The box reports a button handle through Action<int>. This wrapper drops the
                // handle and calls the parameterless callback whatever button was pressed. With no
                // callback, null is passed on.
                System.Action<int> closed = null;
                if (aClosedCallback != null) {
                    closed = (aHandle) => { aClosedCallback(); };
                }
                // Only one button label is given, and the second label is null.
                gui.Show(aHeader, aMessage, aCancelButtonLabel, Direction.Left, null, Direction.Left, closed);
            }
        }

        public static void ShowMessageBoxWithButtons(string aHeader, string aMessage, string aOkButtonLabel = null, string aCancelButtonLabel = null, Direction anOkType = Direction.Up, Direction aCancelType = Direction.Down, System.Action<int> aCallback = null) {
            Dialogs instance = Instance;
            MessageBoxGUI gui = instance.InstantiateFromDictionary(StringTable.GetCachedString538()) as MessageBoxGUI;
            if (gui != null) {
                // Each null label gets its own localized default. The button types default to Up
                // for OK and Down for cancel.
                aOkButtonLabel = aOkButtonLabel ?? Localizer.Get(StringTable.GetCachedString540());
                aCancelButtonLabel = aCancelButtonLabel ?? Localizer.Get(StringTable.GetCachedString500());
                gui.Show(aHeader, aMessage, aOkButtonLabel, anOkType, aCancelButtonLabel, aCancelType, aCallback);
            }
        }

        /// <summary>
        /// Range and count errors open a two-button box whose callback can open the in-app products dialog.
        /// State errors use a fixed header with the reason as message. Any other error uses the
        /// translated reason as header, and the reason with a suffix as its message key.
        /// </summary>
        public static void ShowNotice(GameException aE) {
            System.Action<int> additionalBehaviour;
            // The type checks run in this order, so the first matching exception type decides
            // which box appears.
            if (aE is IntRangeException) {
                additionalBehaviour = OnRangeNoticeClosed;
                // All four strings come from the table, not from the exception. The handle is
                // routed to OnRangeNoticeClosed.
                ShowMessageBoxWithButtons(Localizer.Get(StringTable.GetCachedString504()), Localizer.Get(StringTable.GetCachedString505()), Localizer.Get(StringTable.GetCachedString503()), Localizer.Get(StringTable.GetCachedString500()), Direction.Up, Direction.Down, additionalBehaviour);
            } else if (aE is CountException) {
                additionalBehaviour = OnCountNoticeClosed;
                // Same layout as the range case, but with its own header and message keys and
                // OnCountNoticeClosed as the callback.
                ShowMessageBoxWithButtons(Localizer.Get(StringTable.GetCachedString508()), Localizer.Get(StringTable.GetCachedString509()), Localizer.Get(StringTable.GetCachedString503()), Localizer.Get(StringTable.GetCachedString500()), Direction.Up, Direction.Down, additionalBehaviour);
            } else if (aE is StateException) {
                // The header is a fixed string and only the message comes from the exception.
                ShowMessageBox(Localizer.Get(StringTable.GetString346()), Localizer.Get(aE.Reason), null, null);
            } else {
                // The message key is built by appending a table suffix to the reason. A reason R
                // looks up R plus that suffix, while the header looks up R alone.
                ShowMessageBox(Localizer.Get(aE.Reason), Localizer.Get(aE.Reason + StringTable.GetCachedString541()), null, null);
            }
        }

        public static void ShowInboxDialog() {
            Dialogs instance = Instance;
            instance.InstantiateFromDictionary(StringTable.GetCachedString542());
        }

        public static void ShowGiftBox(ExplorationResult aGift) {
            // Uses a fixed localized header and an empty message, and always animates.
            ShowGiftBoxWithMessage(Localizer.Get(StringTable.GetCachedString543()), aGift, string.Empty, true);
        }

        public static void ShowGiftBoxWithMessage(string aHeader, ExplorationResult aGift, string aMessage = null, bool aAnimated = true) {
            Dialogs instance = Instance;
            GiftBoxGUI gui = instance.InstantiateFromDictionary(StringTable.GetCachedString544()) as GiftBoxGUI;
            // If the cast fails, the gift box prefab is shown with no contents.
            if (gui != null) gui.ShowGift(aHeader, aGift, aMessage, aAnimated);
        }

        public static void ShowGainedTicket(string aContents) {
            Dialogs instance = Instance;
            GainedTicketGUI gui = instance.InstantiateFromDictionary(StringTable.GetCachedString545()) as GainedTicketGUI;
            if (gui != null) gui.SetContents(aContents);
        }

        public static void ShowTutorialDialog() {
            Dialogs instance = Instance;
            instance.InstantiateFromDictionary(StringTable.GetCachedString546());
        }

        public static void ShowCreditsDialog() {
            Dialogs instance = Instance;
            instance.InstantiateFromDictionary(StringTable.GetCachedString547());
        }

        public static void ShowScenario(DefaultKind aScenario, System.Action aFinishedCallback = null) {
            Dialogs instance = Instance;
            ScenarioGUI gui = instance.InstantiateFromDictionary(StringTable.GetCachedString548()) as ScenarioGUI;
            if (gui != null) gui.Show(aScenario, aFinishedCallback);
        }

        public static void ShowNewsDialog() {
            Dialogs instance = Instance;
            instance.InstantiateFromDictionary(StringTable.GetCachedString549());
        }

        public static void ShowLoadingDialog() {
            Dialogs instance = Instance;
            // Prevents a second loading dialog. HasChild also counts inactive children, so a
            // hidden LoadingGUI still blocks a new one.
            if (!instance.HasChild<LoadingGUI>()) {
                instance.InstantiateFromDictionary(StringTable.GetCachedString550());
            }
        }

        public static void SetLoadingProgress(float aProgress) {
            // Opens the loading dialog if needed, so a progress update alone is enough to make it
            // appear.
            ShowLoadingDialog();
            // Every LoadingGUI child gets the value, not only the one just created.
            foreach (LoadingGUI gui in Instance.EnumerateChildren<LoadingGUI>()) {
                gui.SetProgress(aProgress);
            }
        }

        public static void CloseLoadingDialogs() {
            // Closes each LoadingGUI child. A later ShowLoadingDialog can then create one again.
            foreach (LoadingGUI gui in Instance.EnumerateChildren<LoadingGUI>()) {
                gui.Close();
            }
        }

        private bool HasChild<T>() where T : DialogBase {
            // Iterating a Transform yields only direct children, inactive ones included.
            // GetTopDialog, by contrast, skips inactive children.
            foreach (Transform child in hostTransform) {
                T component = child.GetComponent<T>();
                if (component != null) return true;
            }
            return false;
        }

        /// <summary>
        /// Handle 0 opens the in-app products dialog. Any other handle only closes the notice.
        /// </summary>
        private static void OnRangeNoticeClosed(int aHandle) {
            if (aHandle == 0) {
                ShowInAppProductsDialog();
            }
        }

        /// <summary>
        /// Same rule as OnRangeNoticeClosed: handle 0 opens the in-app products dialog.
        /// </summary>
        private static void OnCountNoticeClosed(int aHandle) {
            if (aHandle == 0) {
                ShowInAppProductsDialog();
            }
        }
    }
}
