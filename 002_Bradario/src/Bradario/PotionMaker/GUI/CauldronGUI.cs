/*
 * Tints the cauldron's content image, and the boiling particle system with the same colour, by the
 * tier of the current potion. It shows the boiling object only while no dialog is open and low
 * quality is off. Awake applies the starting tint directly, then subscribes to potion, dialog and
 * quality changes. A potion change fades to the new tint over 0.6 seconds through the coroutine
 * runner, and a null potion fades to white.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using App.Engine.Events;
using App.Engine.Model;
using Bindings;
using Callbacks;
using Collections;

namespace Bradario.PotionMaker.GUI
{

	public sealed class CauldronGUI : MonoBehaviour
	{
		public Image contentImage;
		public GameObject boilingObject;

		ParticleSystem particle;
		CoroutineRunner changer;

		#region "MonoBehaviour"

		[Lifecycle]
		void Awake()
		{
			this.particle = this.boilingObject.GetComponent<ParticleSystem>();
			this.changer = new CoroutineRunner(this);

			var city = SessionManager.Instance().State();

			// The initial tint is applied at once, without a fade. With no current potion the image
			// keeps its authored colour.
			if (null != city.CurrentPotion)
			{
				this.contentImage.color = GetBrewColor(city.CurrentPotion.Source().Tier);
				EffectUtility.SetColor(this.particle, this.contentImage.color, true);
			}

			city.CurrentPotionChanged += new DataCallback<Assignment>(OnPotionChanged);
			Dialogs.DialogOpened += OnDialogChanged;
			Dialogs.DialogClosed += OnDialogChanged;
			Settings.AddLowQualityChangedListener(OnLowQualityChanged);
		}

		[Lifecycle]
		void OnDestroy()
		{
			Dialogs.DialogOpened -= OnDialogChanged;
			Dialogs.DialogClosed -= OnDialogChanged;
			Settings.RemoveLowQualityChangedListener(OnLowQualityChanged);
		}

		#endregion

		#region "Handlers"

		void OnPotionChanged(object sender, EventArgsBox<Assignment> arg)
		{
			var potion = arg.NewValue;

			var targetColor = Color.white;
			if (null != potion)
			{
				targetColor = GetBrewColor(potion.Source().Tier);
			}
			else
				targetColor = Color.white;

			this.changer.Start(this.FadeToColor(targetColor));
		}

		void UpdateBoilingVisibility()
		{
			if (null != this.boilingObject)
				this.boilingObject.SetActive(false == Dialogs.IsShowing() && false == Settings.IsLowQualityEnabled());
		}

		void OnDialogChanged(object sender, System.EventArgs args)
		{
			this.UpdateBoilingVisibility();
		}

		void OnLowQualityChanged()
		{
			this.UpdateBoilingVisibility();
		}

		#endregion

		#region "Color changer"

		IEnumerator FadeToColor(Color targetColor)
		{
			var timer = new Timer(0.6f);

			// The fade starts from the colour the image has now, so a change that arrives mid-fade
			// continues from the partly blended colour instead of jumping.
			var begin = this.contentImage.color;

			while (timer.IsRunning())
			{
				this.contentImage.color = Color.Lerp(begin, targetColor, timer.GetProgress());
				EffectUtility.SetColor(this.particle, this.contentImage.color, true);
				yield return null;
			}

			// Writing the target after the loop makes the final colour exact, whatever progress
			// the last frame reached.
			this.contentImage.color = targetColor;
			EffectUtility.SetColor(this.particle, this.contentImage.color, true);
		}

		#endregion

		public static readonly Color neutralColor = new Color32(154, 154, 154, 255);
		public static readonly Color redColor = new Color32(255, 71, 97, 255);
		public static readonly Color blueColor = new Color32(30, 87, 255, 255);
		public static readonly Color yellowColor = new Color32(255, 250, 86, 255);
		public static readonly Color pinkColor = new Color32(255, 71, 255, 255);

		/// <summary>
		/// Any tier not listed falls back to neutralColor (154, 154, 154), and Unset and Extended
		/// share redColor.
		/// </summary>
		public static Color GetBrewColor(Tier tier)
		{
			switch (tier)
			{
			default: return neutralColor;
			case Tier.Unset: return redColor;
			case Tier.Minimal: return blueColor;
			case Tier.Standard: return yellowColor;
			case Tier.Extended: return redColor;
			case Tier.Maximum: return pinkColor;
			}
		}
	}
}
