/*
 * Keeps one character instance under this object that matches the session's current character, and
 * scales the background to the camera aspect. On each CharacterChanged event the old instance is
 * destroyed and a new one is made from the characters dictionary by name, then wired to the shared
 * speech bubble and voice. When the fullscreen setting changes, or at startup when not in
 * fullscreen, a coroutine waits for the screen size to change and refits the background once.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Bradario.PotionMaker.GUI;
using Galvovia;
using App.Engine.Events;
using Bindings;
using Callbacks;
using Collections;

namespace Bradario.PotionMaker
{
	public sealed class WorldBehaviour : MonoBehaviour
	{
		public GameObject background;
		public AssetDictionary characters;
		public SpeechBubbleGUI speechBubble;
		public CharacterVoiceBehaviour characterVoice;

		CharacterBehaviour currentCharacter;
		/// <summary>
		/// The screen size at the last fit, which ResizeCheckTask compares against.
		/// </summary>
		int currentWidth;
		int currentHeight;

		public CharacterBehaviour GetCurrentCharacter()
		{
			return currentCharacter;
		}

		// Use this for initialization
		[Lifecycle]
		void Awake()
		{
			FitBackground();

			Settings.AddFullscreenChangedListener(new Settings.ChangeHandler(StartResizeCheck));
			if (!Settings.IsFullscreenEnabled()) {
				StartResizeCheck();
			}
		}

		[Lifecycle]
		void Start()
		{
			SessionManager.Instance().State().CharacterChanged += SpeakerChanged;
			// Called once directly so that a character exists before any change event.
			SpeakerChanged(this, EventArgs.Empty);
		}

		[Lifecycle]
		void OnDestroy()
		{
			Clear();
			// A new delegate with the same target and method compares equal, so this removes the
			// one added in Awake.
			Settings.RemoveFullscreenChangedListener(new Settings.ChangeHandler(StartResizeCheck));
		}

		void SpeakerChanged(object sender, EventArgs e)
		{
			if (currentCharacter != null) {
				// Destroy takes effect at the end of the frame, so the old and new instances exist
				// together briefly.
				Destroy(currentCharacter.gameObject);
			}

			var instance = (GameObject)Instantiate(characters[SessionManager.Instance().State().Character.Name]);
			instance.transform.SetParent(transform, false);

			var newCharacter = instance.GetComponent<CharacterBehaviour>();
			newCharacter.speechBubble = speechBubble;
			newCharacter.speechBubble.Hide();
			newCharacter.characterVoice = characterVoice;

			currentCharacter = newCharacter;
		}

		public void FitBackground()
		{
			// For example, a camera aspect 1.2 times the configured ratio gives a scale of (1.2,
			// 1.2, 1).
			float magnification = Camera.main.aspect / DisplayConfig.AspectRatio;

			background.transform.localScale = new Vector3(magnification, magnification, 1);

			currentWidth = Screen.width;
			currentHeight = Screen.height;
		}

		void StartResizeCheck()
		{
			StartCoroutine(ResizeCheckTask());
		}

		IEnumerator ResizeCheckTask()
		{
			// fail safe! 1000フレーム以内に画面サイズが変わらなければ諦める
			var startWidth = currentWidth;
			var startHeight = currentHeight;
			// Gives up after 1000 frames; otherwise it refits on the first frame the size differs.
			for (int frame = 0; frame < 1000; frame ++) {
				if (Screen.width == startWidth && Screen.height == startHeight) {
					yield return null;
					continue;
				}
				FitBackground();
				break;
			}
		}

		void Clear()
		{
			// Unsubscribes so the session state no longer calls this destroyed component.
			SessionManager.Instance().State().CharacterChanged -= SpeakerChanged;
		}
	}
}
