/*
 * On each enable it counts up both like totals over one second and sets the lock display and the
 * replay button from the session state. Picking Pio sets the default character and closes the
 * dialogs. Picking Tia uses character id 2, and while Tia is locked it shows a message box instead
 * and leaves the dialog open.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;
using App.Engine.Events;
using App.Engine.Model;
using Bindings;
using Collections;
using StringTables;
using Callbacks;

namespace Bradario.PotionMaker.GUI
{

	/// <summary>
	/// Character picker. It shows each character's likes and locks Tia until IsTiaUnlocked holds.
	/// </summary>
	public sealed class CharactersGUI : DialogBase
	{
		public Button pioButton;
		public Button tiaButton;
		public Text pioLikesText;
		public Text tiaLikesText;
		public GameObject tiaObject;
		public GameObject tiaRequirementObject;
		public Text tiaNameText;
		public Text tiaRequiredStarText;
		public Button replayScenarioButton;
		CoroutineRunner likesRunner;

		#region "MonoBehaviour"

		[Lifecycle]
		protected override void Awake()
		{
			base.Awake();
			this.pioButton.onClick.AddListener(this.OnClickPio);
			this.tiaButton.onClick.AddListener(this.OnClickTia);
			this.replayScenarioButton.onClick.AddListener(this.OnClickReplay);
			this.likesRunner = new CoroutineRunner(this);
		}

		[Lifecycle]
		protected override void OnEnable()
		{
			base.OnEnable();

			var city = SessionManager.Instance().State();
			// Each total is read once from GetStock for that character's id, so a value that
			// changes while the dialog is open shows only on the next enable.
			this.likesRunner.Start(this.SetLikeTexts(city.GetStock(CharacterId.GetDefault()), city.GetStock(CharacterId.FindById(2))));

			var tiaOpened = city.IsTiaUnlocked();
			this.tiaRequirementObject.SetActive(false == tiaOpened);

			if (tiaOpened)
			{
				this.tiaObject.GetComponent<Graphic>().color = Color.white;
			}
			else
			{
				// While locked, the name is shown black and the requirement text shows the star
				// count TiaUnlockMaxedPotions.
				this.tiaNameText.color = Color.black;
				this.tiaRequiredStarText.text = string.Format(StringTable.GetCachedString494(), CityModel.TiaUnlockMaxedPotions);
			}

			// The replay button is shown only when CanReplayScenario is set.
			this.replayScenarioButton.gameObject.SetActive(city.CanReplayScenario);
		}

		[Lifecycle]
		protected override void OnDisable()
		{
			base.OnDisable();
			// Stopping the runner ends a count-up cut short by closing, so the next enable starts
			// a fresh one.
			this.likesRunner.Stop();
		}

		#endregion

		IEnumerator SetLikeTexts(int pioLikes, int tiaLikes)
		{
			var maxLikes = CityModel.MaxStock.ToString();
			// Counting runs to twice the larger total, so the higher value is reached halfway and
			// each text is capped at its own total. For example, with 10 and 30 the limit is 60.
			// At progress 0.25, likes is 15, so the texts show 10 and 15, and Tia's text reaches
			// 30 at progress 0.5.
			var limit = Mathf.Max(pioLikes * 2, tiaLikes * 2);
			var timer = new Timer(1.0f);

			while (timer.IsRunning())
			{
				var likes = Mathf.FloorToInt(limit * timer.GetProgress());
				this.pioLikesText.text = string.Format(StringTable.GetString44(), Mathf.Min(likes, pioLikes), maxLikes);
				this.tiaLikesText.text = string.Format(StringTable.GetString44(), Mathf.Min(likes, tiaLikes), maxLikes);
				yield return null;
			}

			// The exact totals are written after the loop, whatever progress the last frame
			// reached.
			this.pioLikesText.text = string.Format(StringTable.GetString44(), pioLikes, maxLikes);
			this.tiaLikesText.text = string.Format(StringTable.GetString44(), tiaLikes, maxLikes);
		}

		void OnClickPio()
		{
			SessionManager.Instance().State().SetCharacter(CharacterId.GetDefault());
			Dialogs.CloseCharactersDialogs();
		}

		void OnClickTia()
		{
			var city = SessionManager.Instance().State();

			if (false == city.IsTiaUnlocked())
			{
				Dialogs.ShowMessageBox(Localizer.Get(StringTable.StringAt1032()),
				  Localizer.Get(StringTable.StringAt1033()), null, null);

				return;
			}

			SessionManager.Instance().State().SetCharacter(CharacterId.FindById(2));
			Dialogs.CloseCharactersDialogs();
		}

		void OnClickReplay()
		{
			Dialogs.ShowScenario(DefaultKind.Standard, Dialogs.ShowCharactersDialog);
		}
	}
}
