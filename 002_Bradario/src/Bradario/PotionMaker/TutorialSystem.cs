/*
 * Runs a step-by-step guided walkthrough over the game canvas. Transition records the new step in
 * the saved stats, saves the game, and waits for an optional delay. UpdateTutorial then sets up
 * that step: it moves a focus rectangle, shows a speech bubble and subscribes a listener that
 * requests the next transition. Every listener is wrapped in StepEventBridge, which remembers the
 * step it was created in and ignores calls once the step has moved on, because nothing in this
 * class removes the listeners. UI parts are found by slash-separated child-name paths starting at
 * the parent canvas. The skip button jumps straight to ResumeStepIndex.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

using App.Engine.Events;
using App.Engine.Model;
using Bindings;
using Collections;
using Model;
using Bradario.PotionMaker.GUI;
using StringTables;
using Callbacks;

namespace Bradario.PotionMaker
{
	/// <summary>
	/// Runs the first-run tutorial as numbered steps. The current step is kept in Stats.TutorialStep and
	/// saved on every transition, so a restart resumes at the saved step.
	/// </summary>
	public sealed class TutorialSystem : MonoBehaviour
	{
		/// <summary>
		/// Chooses which pair of Text fields ShowBubbleMessage writes to.
		/// </summary>
		private enum Speaker
		{
			God,
			Pushcat,
		}

		/// <summary>
		/// Any step above 17 falls to the default case of UpdateTutorial, which saves and hides the
		/// overlay, so 18 is the finished state.
		/// </summary>
		public static int ResumeStepIndex = 18;

		/// <summary>
		/// Must carry a RectTransform, because Awake casts its transform to one and the cast throws
		/// otherwise.
		/// </summary>
		public GameObject focus;
		public GameObject blocker;
		/// <summary>
		/// Each speaker has a static text and an animated copy that MessageAnimation fades and
		/// scales over it.
		/// </summary>
		public Text godMessageText;
		public Text godAnimatedMessageText;
		public Text pushcatMessageText;
		public Text pushcatAnimatedMessageText;
		public Button skipButton;

		GameObject root;
		Transform canvasTransform;
		RectTransform focusRectTransform;
		/// <summary>
		/// The current step, which StepEventBridge compares against the step it captured.
		/// </summary>
		int tutorialIndex;
		int cardTapCount;
		/// <summary>
		/// These coroutine handles are kept so that a newer request can stop the one still running.
		/// </summary>
		IEnumerator transitionCoroutine;
		IEnumerator animationCoroutine;

		IEnumerator messageAnimationCoroutine;
		/// <summary>
		/// Used only by RunAfterDelay, so the StopCoroutine calls in this class do not cancel its
		/// tasks.
		/// </summary>
		CoroutineRunner coroutineRunner;

		[Lifecycle]
		void Awake()
		{
			root = gameObject;
			focusRectTransform = (RectTransform)focus.transform;
			skipButton.onClick.AddListener(SkipButtonOKClickListener);
			coroutineRunner = new CoroutineRunner(this);
		}

		[Lifecycle]
		void Start()
		{
			// Paths passed to GetRootComponent are resolved from this canvas, looked up
			// through the parent's ancestors.
			canvasTransform = transform.parent.GetComponentInParent<Canvas>().transform;

			// Resumes from the saved step. A new game resumes at whatever value TutorialStep holds.
			Transition(SessionManager.Instance().State().Stats.TutorialStep);
		}

		[Lifecycle]
		void OnDisable()
		{
			// Only the God texts are cleared here; HideBubbleMessages clears both speakers.
			godMessageText.text = string.Empty;
			godAnimatedMessageText.text = string.Empty;
		}

		public void Continue()
		{
			// Re-applies the current step's setup without changing or saving the step index.
			UpdateTutorial();
		}

		void Transition(int step, float delay = 0)
		{
			// Only the latest request completes; an earlier stopped one may already have written
			// tutorialIndex.
			if(transitionCoroutine != null) StopCoroutine(transitionCoroutine);
			transitionCoroutine = Transitioning(step, delay);
			StartCoroutine(transitionCoroutine);
		}

		void Transition(float delay = 0)
		{
			// Steps 14 and the finished state deactivate root, and a coroutine cannot start on an
			// inactive GameObject, so root is reactivated first.
			root.SetActive(true);
			// Advances relative to the current step, for example from 6 to 7.
			Transition(tutorialIndex + 1, delay);
		}

		/// <summary>
		/// Transitioning.
		/// </summary>
		IEnumerator Transitioning(int step, float delay)
		{
			// The index and the saved step change before the delay, so old listeners go stale at
			// once and a quit during the wait resumes at the new step.
			tutorialIndex = step;
			SessionManager.Instance().State().Stats.TutorialStep = step;

			GameSystem.GetInstance().SaveGame();
			// Blocks input for the wait; AnimateFocus may turn it back on after setup.
			blocker.SetActive(true);

			if (delay > 0) {
				focus.SetActive(false);
				HideBubbleMessages();

				yield return new WaitForSeconds(delay);
			}
			else {
				// Even with no delay, setup runs one frame later rather than inside the call that
				// requested it.
				yield return null;
			}

			blocker.SetActive(false);
			UpdateTutorial();
		}

		void UpdateTutorial()
		{
			CityModel game = SessionManager.Instance().State();
			// The skip button is shown by default; steps 0 and 10 to 13 hide it.
			bool isSkipButtonActive = true;
			switch (tutorialIndex) {
				case 0:
					game.CurrentPotion = null;
					// With no rectangle, SetFocus parks a zero-size focus off the top of the
					// screen and turns the blocker on.
					SetFocus(GetIndexText(tutorialIndex));

					GetRootComponent<Button>(StringTable.StringAt748())
						.onClick.AddListener(Bridge(delegate {
						Transition();
					}));

					isSkipButtonActive = false;
					break;
				case 1:
					SetFocus(0, 478, 552, 202, GetIndexText(tutorialIndex));
					// The cast goes through the DataCallback operator, the only conversion that
					// forwards the real event args.
					game.CurrentPotionChanged += ((Callbacks.DataCallback<Assignment>)Bridge(delegate {
						Transition();
					}));
					break;
				case 2:
					SetFocusWithBlocker(0, -496, 234, 254, GetIndexText(tutorialIndex));

					GetRootComponent<Button>(StringTable.StringAt748())
						.onClick.AddListener(Bridge(delegate {
						Transition();
					}));

					// This delayed call is not wrapped in Bridge, so the jingle plays even if the
					// step has already changed.
					RunAfterDelay(0.5f, delegate {
						GetRootComponent<ItemSlotGUI>(StringTable.GetString1159()).PlayJingle();
					});
					break;
				case 3:
					SetFocusWithBlocker(-231, -540, 158, 45, GetIndexText(tutorialIndex));

					GetRootComponent<Button>(StringTable.StringAt748())
						.onClick.AddListener(Bridge(delegate {
						Transition();
					}));

					break;
				case 4:
					SetFocus(0, 478, 552, 202, GetIndexText(tutorialIndex));
					GetRootComponent<SideboardGUI>(StringTable.StringAt749())
						.AddCardsChangedListener((EventHandler)Bridge(delegate {
						cardTapCount++;
						// Advances after five sideboard changes and rewrites the message with the
						// running count. cardTapCount is never reset in this class.
						int requiredCount = 5;
						// Written directly to the text, so unlike ShowBubbleMessage no pulse
						// animation runs; for example, the third change shows the step text with 3
						// and 5 filled into the format.
						godMessageText.text = GetIndexText(tutorialIndex) + string.Format(StringTable.GetCachedString581(), cardTapCount, requiredCount);
						if (cardTapCount >= requiredCount) {
							Transition();
						}
					}));
					break;
				case 5:
					SetFocusWithBlocker(-231, -540, 158, 45, GetIndexText(tutorialIndex));

					GetRootComponent<Button>(StringTable.StringAt748())
						.onClick.AddListener(Bridge(delegate {
						Transition();
					}));

					break;
				case 6:
					// Needs CurrentPotion to be set by this point, because it is used here without
					// a null check.
					game.CurrentPotion.ExtraChance(ChanceValue.Full);
					SetFocus(227, -563, 239, 131, GetIndexText(tutorialIndex));

					GetRootComponent<Button>(StringTable.StringAt750())
						.onClick.AddListener(Bridge(delegate {
						// Waits two seconds, with the focus and bubble hidden, before the next
						// step.
						Transition(2f);
					}));
					break;
				case 7:
					SetFocusWithBlocker(-231, -540, 158, 45, GetIndexText(tutorialIndex));

					GetRootComponent<Button>(StringTable.StringAt748())
						.onClick.AddListener(Bridge(delegate {
						Transition();
					}));

					break;
				case 8:
					SetFocus(-232, -557, 239, 131, GetIndexText(tutorialIndex));

					GetRootComponent<Button>(StringTable.StringAt751())
						.onClick.AddListener(Bridge(delegate {
						Transition(1f);
					}));
					break;
				case 9:
					SetFocus(-231, -434, 239, 130, GetIndexText(tutorialIndex));

					GetRootComponent<Button>(StringTable.StringAt752())
						.onClick.AddListener(Bridge(delegate {
						Transition();
					}));
					break;
				case 10:
					// Opens the dialog only when none is showing, so steps 10 to 12 each work when
					// resumed directly.
					if (!Dialogs.IsShowing()) {
						Dialogs.ShowUpgradesDialog();
					}

					SetFocus(-3, 223, 559, 304, GetIndexText(tutorialIndex));

					game.AgreementReplaced += ((EventHandler<ItemEventArgs>)Bridge(delegate {
						Transition(0.5f);
					}));

					isSkipButtonActive = false;
					break;
				case 11:
					// Resuming at this step opens the upgrades dialog again, so there is one to
					// close.
					if (!Dialogs.IsShowing()) {
						Dialogs.ShowUpgradesDialog();
					}

					// Subscribes to a static event on Dialogs, so the bridge is what keeps later
					// dialog closes from advancing other steps.
					Dialogs.DialogClosed += (EventHandler)Bridge(delegate {
						Transition(0.5f);
					});

					isSkipButtonActive = false;
					break;
				case 12:
					if (!Dialogs.IsShowing()) {
						Dialogs.ShowUpgradesDialog();
					}

					SetFocus(251, 420, 117, 111, GetIndexText(tutorialIndex));

					GetRootComponent<Button>(StringTable.StringAt753())
						.onClick.AddListener(Bridge(delegate {
						Transition();
					}));

					isSkipButtonActive = false;
					break;
				case 13:
					SetFocus(GetIndexText(tutorialIndex));

					GetRootComponent<Button>(StringTable.StringAt748())
						.onClick.AddListener(Bridge(delegate {
						Transition();
					}));

					isSkipButtonActive = false;
					break;
				case 14:
					GetRootComponent<SideboardGUI>(StringTable.StringAt749())
						.AddCardsChangedListener((EventHandler)Bridge(delegate {
						// Runs on every sideboard change, but advances only once Tickets is
						// positive.
						if (game.Tickets > 0) {
							Transition(0.8f);
						}
					}));
					// Hides the overlay and lets the player act freely until Tickets rises above
					// zero.
					root.SetActive(false);
					break;
				case 15:
					// Step 15 has no UI of its own and moves on to 16 after one frame.
					Transition(0f);
					break;
				case 16:
					// Steps 16 and 17 speak through the Pushcat bubble.
					SetFocus(275, 29, 150, 215, GetIndexText(tutorialIndex), Speaker.Pushcat);

					GetRootComponent<Button>(StringTable.StringAt754())
						.onClick.AddListener(Bridge(delegate {
						Transition();
					}));
					break;
				case 17:
					SetFocusWithBlocker(0, 478, 552, 202, GetIndexText(tutorialIndex), Speaker.Pushcat);

					GetRootComponent<Button>(StringTable.StringAt748())
						.onClick.AddListener(Bridge(delegate {
						Transition();
					}));
					break;
				default:
					// Also reached by the skip button, and by any negative index.
					GameSystem.GetInstance().SaveGame();
					root.SetActive(false);
					break;
			}

			// For example, missions stay paused for steps up to 13, and draws stay uniform for
			// steps up to 8; the finished state clears both.
			game.AreMissionsPaused = tutorialIndex <= 13;
			game.IsUniformDraw = tutorialIndex <= 8;
			skipButton.gameObject.SetActive(isSkipButtonActive);
			// A missing path segment makes the lookup throw rather than return null.
			GetRootGameObject(StringTable.StringAt752()).SetActive(tutorialIndex >= 9);
			GetRootGameObject(StringTable.StringAt755()).SetActive(tutorialIndex >= 16);
		}

		/// <summary>
		/// フォーカスを外し、テキストを表示する
		/// </summary>
		void SetFocus(string text, Speaker speaker = Speaker.God)
		{
			// A zero size also makes AnimateFocus jump instead of animating.
			SetFocusWithBlocker(0, DisplayConfig.Height, 0, 0, text, speaker);
		}

		void SetFocus(int x, int y, int width, int height, string text, Speaker speaker = Speaker.God)
		{
			SetFocus(x, y, width, height, text, speaker, true);
		}

		void SetFocusWithBlocker(int x, int y, int width, int height, string text, Speaker speaker = Speaker.God)
		{
			SetFocus(x, y, width, height, text, speaker, false);
		}

		/// <summary>
		/// hideBlocker true turns the blocker off and false turns it on, because the blocker is set
		/// to !hideBlocker.
		/// </summary>
		void SetFocus(int x, int y, int width, int height, string text, Speaker speaker, bool hideBlocker)
		{
			// 時間中に追加更新された場合はそれをキャンセルする
			if(animationCoroutine != null) StopCoroutine(animationCoroutine);

			// Stored so that a SetFocus call from the next step can stop this animation halfway.
			animationCoroutine = AnimateFocus(x, y, width, height, text, speaker, hideBlocker);
			StartCoroutine(animationCoroutine);
		}

		IEnumerator AnimateFocus(float targetPosX, float targetPosY, float targetSizeX, float targetSizeY, string message, Speaker speaker, bool hideBlocker)
		{
			// The animation starts from the current rectangle, so one step's focus glides to the
			// next.
			Vector2 startAnchor = focusRectTransform.anchoredPosition;
			Vector2 startSize = focusRectTransform.sizeDelta;
			Vector2 targetPosition = new Vector2(targetPosX, targetPosY);
			Vector2 targetSize = new Vector2(targetSizeX, targetSizeY);

			blocker.SetActive(!hideBlocker);
			focus.SetActive(true);
			HideBubbleMessages();

			// Animates only when both rectangles have a positive size; for example, going from
			// step 0's zero-size rectangle to step 1's 552 by 202 jumps at once.
			if (startSize.x > 0 && startSize.y > 0 && targetSize.x > 0 && targetSize.y > 0) {
				/* チュートリアル矢印アニメーション時間 */
				float tutorialArrowDuration = 0.3f;
				Timer timer = new Timer(tutorialArrowDuration);

				while (timer.IsRunning()) {
					var progress = Easing.EaseIn(timer.GetProgress());
					SetFocusRect(Vector2.Lerp(startAnchor, targetPosition, progress), Vector2.Lerp(startSize, targetSize, progress));
					yield return null;
				}
			}

			SetFocusRect(targetPosition, targetSize);

			// The bubble appears only after the rectangle reaches its target.
			ShowBubbleMessage(message, speaker);
			animationCoroutine = null;
		}

		void SetFocusRect(Vector2 position, Vector2 size)
		{
			focusRectTransform.anchoredPosition = position;
			focusRectTransform.sizeDelta = size;
		}

		void HideBubbleMessages()
		{
			godMessageText.text = string.Empty;
			godAnimatedMessageText.text = string.Empty;
			godMessageText.enabled = false;
			godAnimatedMessageText.enabled = false;
			// Only the static text's object is deactivated here; MessageAnimation deactivates the
			// animated copy.
			godMessageText.gameObject.SetActive(false);

			pushcatMessageText.text = string.Empty;
			pushcatAnimatedMessageText.text = string.Empty;
			pushcatMessageText.enabled = false;
			pushcatAnimatedMessageText.enabled = false;
			pushcatMessageText.gameObject.SetActive(false);

			if(messageAnimationCoroutine != null) StopCoroutine(messageAnimationCoroutine);
		}

		/// <summary>
		/// メッセージ欄にテキストをアニメーション表示する
		/// </summary>
		void ShowBubbleMessage(string text, Speaker speaker)
		{
			// This also stops any pulse from an earlier message.
			HideBubbleMessages();

			Text targetText = null;
			Text targetAnimatedText = null;
			switch (speaker) {
				case Speaker.God:
					targetText = godMessageText;
					targetAnimatedText = godAnimatedMessageText;
					break;
				case Speaker.Pushcat:
					targetText = pushcatMessageText;
					targetAnimatedText = pushcatAnimatedMessageText;
					break;
			}

			targetText.text = text;
			targetAnimatedText.text = text;
			targetText.enabled = true;
			targetAnimatedText.enabled = true;
			targetText.gameObject.SetActive(true);

			//テキストを表示したらアニメーション実行
			if (!string.IsNullOrEmpty(text)) {
				messageAnimationCoroutine = MessageAnimation(targetText, targetAnimatedText);
				StartCoroutine(messageAnimationCoroutine);
			}
		}

		/// <summary>
		/// メッセージ欄アニメーション
		/// </summary>
		IEnumerator MessageAnimation(Text sourceText, Text fadeTarget)
		{
			var targetTransform = fadeTarget.transform;
			var baseColor = sourceText.color;
			fadeTarget.text = sourceText.text;
			fadeTarget.color = baseColor;
			targetTransform.localScale = Vector3.one;
			fadeTarget.gameObject.SetActive(true);

			/* メッセージアニメーションにかける時間 */
			float motionDuration = 0.5f;
			Timer timer = new Timer(motionDuration);

			while (timer.IsRunning()) {
				// Alpha runs from 1 to -0.5 and scale from 1 to 2.5 as the timer progresses over
				// half a second.
				var alpha = Easing.Lerp(1f, -0.5f, timer.GetProgress());
				fadeTarget.color = new Color(baseColor.r, baseColor.g, baseColor.b, alpha);

				var k2 = Easing.EaseOut(timer.GetProgress());
				var scale = Easing.Lerp(1f, 2.5f, k2);
			
				targetTransform.localScale = new Vector3(scale, scale, scale);
				yield return null;
			}

			// Leaves the copy hidden and transparent until the next message.
			fadeTarget.gameObject.SetActive(false);
			fadeTarget.color = new Color(1, 1, 1, 0);
		}

		/// <summary>
		/// 指定時間後にアクションを実行する
		/// </summary>
		void RunAfterDelay(float delay, Action action)
		{
			// Runs through coroutineRunner rather than StartCoroutine, so it survives the
			// coroutine stops in this class.
			coroutineRunner.Start(DelayedActionTask(delay, action));
		}

		IEnumerator DelayedActionTask(float seconds, Action callback)
		{
			yield return new WaitForSeconds(seconds);

			if(callback != null) callback();
		}

		void SkipButtonOKClickListener()
		{
			// Transitioning saves this index, so a skip is kept after a restart.
			Transition(ResumeStepIndex);
		}

		GameObject GetRootGameObject(string path)
		{
			var transform = GetRootComponent<Transform>(path);
			if(transform != null) {
				return transform.gameObject;
			}

			return null;
		}

		T GetRootComponent<T>(string path) where T : Component
		{
			var result = canvasTransform;

			// Each segment is matched against direct children only; for example, "A/B" finds the
			// canvas child A and then A's child B.
			var names = path.Split(new char[]{'/'});
			for(var i = 0; i < names.Length; i++) {
				result = GetTransform(result, names[i]);
			}

			return result.GetComponent<T>();
		}

		static Transform GetTransform(Transform transform, string name)
		{
			foreach (Transform childTransform in transform) {
				// The first child with a matching name wins, and any later duplicates are ignored.
				if (childTransform.name == name) return childTransform;
			}

			return null;
		}

		static string GetIndexText(int tutorialIndex)
		{
			// Builds a per-step key from the step number; Localizer.Get returns the key itself
			// when no text exists for it.
			return Localizer.Get(string.Format(StringTable.StringAt756(), tutorialIndex));
		}

		StepEventBridge Bridge(Action<EventArgs> action)
		{
			// Captures the step at the moment it is called, so it must be called while the step is
			// being set up.
			return new StepEventBridge(this, action);
		}

		/// <summary>
		/// Its implicit operators turn one step-guarded action into each delegate type the event
		/// sources expect.
		/// </summary>
		sealed class StepEventBridge
		{
			readonly TutorialSystem tutorial;
			readonly int initTutorialIndex;
			readonly Action<EventArgs> action;

			public StepEventBridge(TutorialSystem tutorial, Action<EventArgs> action)
			{
				this.tutorial = tutorial;
				this.initTutorialIndex = tutorial.tutorialIndex;
				this.action = action;
			}

			public static implicit operator EventHandler(StepEventBridge bridge)
			{
				return delegate(object sender, EventArgs e) { 
					// For example, a bridge made in step 3 that fires after the step has become 4
					// does nothing.
					if(bridge.initTutorialIndex == bridge.tutorial.tutorialIndex) bridge.action(EventArgs.Empty);
				};
			}

			public static implicit operator EventHandler<ItemEventArgs>(StepEventBridge bridge)
			{
				return delegate(object sender, ItemEventArgs e) {
					if(bridge.initTutorialIndex == bridge.tutorial.tutorialIndex) bridge.action(EventArgs.Empty);
				};
			}

			public static implicit operator Action(StepEventBridge bridge)
			{
				return delegate {
					if(bridge.initTutorialIndex == bridge.tutorial.tutorialIndex) bridge.action(EventArgs.Empty);
				};
			}

			public static implicit operator UnityEngine.Events.UnityAction(StepEventBridge bridge)
			{
				return delegate {
					if(bridge.initTutorialIndex == bridge.tutorial.tutorialIndex) bridge.action(EventArgs.Empty);
				};
			}

			public static implicit operator Callbacks.DataCallback<Assignment>(StepEventBridge bridge)
			{
				return delegate(object sender, EventArgsBox<Assignment> e) {
					// This is the only conversion that passes the real event args instead of
					// EventArgs.Empty.
					if(bridge.initTutorialIndex == bridge.tutorial.tutorialIndex) bridge.action(e);
				};
			}
		}
	}
}
