/*
 * Base for modal dialogs. Close hands the dialog to its Dialogs manager. Each enable plays one of
 * four show animations as a coroutine, and the matching disable stops it. Awake caches the
 * Transform and CanvasGroup that the animations drive and wires the optional close button, so a
 * subclass overriding Awake, OnEnable or OnDisable must call the base method to keep this working.
 * Each animation runs while a 0.3 timer runs and then sets alpha and scale to exactly 1.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Collections;
using Bradario.PotionMaker.GUI;

namespace Bindings
{
	public abstract class DialogBase : MonoBehaviour, IPointerClickHandler
	{
		public bool darkBackground;
		public bool hideOthers;
		public bool escapeBlocked;
		public bool unloadUnusedAssets;
		public ShowAnimation showAnimation;
		public Button closeButton;
		private Transform myTransform;
		private CanvasGroup canvasGroup;
		private IEnumerator enumerator;

		/// <summary>
		/// Set only from inside the assembly. While it is null, Close does nothing and the dialog
		/// stays open.
		/// </summary>
		public Dialogs Manager { get; internal set; }

		public virtual void Close()
		{
			if (this.Manager != null)
			{
				this.Manager.CloseDialog(this);
			}
		}

		[Lifecycle]
		protected virtual void Awake()
		{
			if (this.closeButton != null)
			{
				this.closeButton.onClick.AddListener(this.OnCloseClicked);
			}
			this.myTransform = base.GetComponent<Transform>();
			// Fade, Pop and Grow write to this CanvasGroup, so those modes need one on the same
			// object.
			this.canvasGroup = base.GetComponent<CanvasGroup>();
		}

		[Lifecycle]
		protected virtual void OnEnable()
		{
            // The started enumerator is kept in a field so OnDisable can stop that same coroutine.
            // None leaves it null, so neither the start nor the stop runs.
            switch (showAnimation)
            {
            case ShowAnimation.None:
                this.enumerator = null;
                break;
            case ShowAnimation.Fade:
                this.enumerator = this.FadeIn();
                break;
            case ShowAnimation.Pop:
                this.enumerator = this.PopIn();
                break;
            case ShowAnimation.Grow:
                this.enumerator = this.GrowIn();
                break;
            }

			if (this.enumerator != null)
			{
				base.StartCoroutine(this.enumerator);
			}
		}

		[Lifecycle]
		protected virtual void OnDisable()
		{
			if (this.enumerator != null)
			{
				// Stopping mid-animation leaves alpha and scale at the last frame's values. The
				// next enable starts again from the start values.
				base.StopCoroutine(this.enumerator);
				this.enumerator = null;
			}
		}

		protected virtual void OnCloseClicked()
		{
			this.Close();
		}

		private IEnumerator FadeIn()
		{
			Timer timer = new Timer(0.3f);
			while (timer.IsRunning())
			{
				this.canvasGroup.alpha = Easing.EaseOut(0f, 1f, timer.GetProgress());
				yield return null;
			}
			this.canvasGroup.alpha = 1f;
			this.myTransform.localScale = Vector3.one;
			yield break;
		}

		private IEnumerator PopIn()
		{
			Timer timer = new Timer(0.3f);
			while (timer.IsRunning())
			{
				// Alpha starts at -0.3 rather than 0, so the fade stays at or below transparent
				// for an early part of the timer. Meanwhile the scale eases from 0.7 to 1.
				this.canvasGroup.alpha = Easing.EaseOut(-0.3f, 1f, timer.GetProgress());
				float scale = Easing.EaseOut(0.7f, 1f, Easing.EaseIn(timer.GetProgress()));
				this.myTransform.localScale = new Vector3(scale, scale, scale);
				yield return null;
			}
			this.canvasGroup.alpha = 1f;
			this.myTransform.localScale = Vector3.one;
			yield break;
		}

		private IEnumerator GrowIn()
		{
			Timer timer = new Timer(0.3f);
			while (timer.IsRunning())
			{
				this.canvasGroup.alpha = Easing.EaseOut(-0.3f, 1f, timer.GetProgress());
				// Only x and y grow from 0; z stays 1.
				float scale = Easing.EaseOut(0f, 1f, Easing.EaseIn(timer.GetProgress()));
				this.myTransform.localScale = new Vector3(scale, scale, 1f);
				yield return null;
			}
			this.canvasGroup.alpha = 1f;
			this.myTransform.localScale = Vector3.one;
			yield break;
		}

		public virtual void OnPointerClick(PointerEventData eventData)
		{
		}

		public enum ShowAnimation
		{
			None,
			Fade,
			Pop,
			Grow
		}
	}
}
