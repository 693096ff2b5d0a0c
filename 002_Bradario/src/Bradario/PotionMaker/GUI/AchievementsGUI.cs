/*
 * Shows the achievements dialog. It lists visible achievements one row per frame and links to the
 * platform achievements screen. Enabling the dialog subscribes to the sign-in event, and disabling
 * it unsubscribes. The platform button opens the screen at once when the local user is
 * authenticated. Otherwise it flags a pending request and starts sign-in, and the sign-in callback
 * completes that request.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using App.Engine.Events;
using App.Engine.Model;
using Bindings;
using Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Bradario.PotionMaker.GUI
{
	public class AchievementsGUI : DialogBase
	{
		public GameObject achievementPrefab;

		public RectTransform containerTransform;

		public GameObject googlePlayObject;

		public GameObject appleGameCenterObject;

		public Button platformAchievementsButton;

		/// <summary>
		/// Set only when the platform button starts a sign-in, so sign-ins started elsewhere do not
		/// open the platform screen.
		/// </summary>
		private bool waitingForSignIn;

		[Lifecycle]
		protected override void Awake()
		{
			base.Awake();
			platformAchievementsButton.onClick.AddListener(OnPlatformAchievementsClicked);
		}

		[Lifecycle]
		protected override void OnEnable()
		{
			base.OnEnable();
			googlePlayObject.SetActive(true);
			appleGameCenterObject.SetActive(false);
			GameSystem.GetInstance().SignedIn += OnSignedIn;
			// Rows are built by a coroutine that yields after each instantiation, which spreads
			// the work over frames.
			StartCoroutine(CreateRows());
		}

		[Lifecycle]
		protected override void OnDisable()
		{
			base.OnDisable();
			// The null check lets this run when the game system instance is already gone, for
			// example during teardown.
			if (GameSystem.GetInstance() != null)
			{
				GameSystem.GetInstance().SignedIn -= OnSignedIn;
			}
		}

		private IEnumerator CreateRows()
		{
			foreach (IngredientEntry achievement in GetAchievements())
			{
				GameObject row = Instantiate(achievementPrefab);
				row.transform.SetParent(containerTransform, false);
				row.GetComponent<AchievementGUI>().Show(achievement);
				yield return null;
			}
		}

		private void OnPlatformAchievementsClicked()
		{
			if (Social.localUser.authenticated)
			{
				ShowPlatformAchievements();
				return;
			}
			waitingForSignIn = true;
			GameSystem.GetInstance().SignIn();
		}

		private void OnSignedIn(object sender, EventArgs e)
		{
			if (waitingForSignIn)
			{
				waitingForSignIn = false;
				ShowPlatformAchievements();
			}
		}

		private void ShowPlatformAchievements()
		{
			foreach (AchievementDefinition item in SessionManager.Instance().State().Achievements.GetDefinitions())
			{
				string text = NameExtensions.GetName(item);
				if (!string.IsNullOrEmpty(text))
				{
					string achievementID = text;
					// Every reached definition with a non-empty name is reported at 100 percent
					// before the screen opens.
					Social.ReportProgress(achievementID, 100.0, OnProgressReported);
				}
			}
			Social.ShowAchievementsUI();
		}

		private static IEnumerable<IngredientEntry> GetAchievements()
		{
			CityModel city = SessionManager.Instance().State();
			IngredientCollection collection = city.Achievements;
			List<IngredientEntry> list = new List<IngredientEntry>();
			foreach (AchievementDefinition definition in AchievementCatalog.GetDefinitions())
			{
				// A definition is listed when it has no prerequisite (RequiredId 0), when its
				// prerequisite exists in the collection, or when it already exists there itself.
				if (definition.RequiredId == 0 || collection.ContainsIndex(definition.RequiredId) || collection.ContainsIndex(definition.Id))
				{
					list.Add(collection.GetOrCreateEntry(definition));
				}
			}
			return list.OrderBy(GetSortKey);
		}

		private static int GetSortKey(IngredientEntry entry)
		{
			// The state offset sorts groups in this order: RubyOnly, Achieved, Locked, Received.
			// Within a group, rows sort by type times 10000 plus Id. For example, a Locked entry
			// of type 2 with Id 15 gets 2000000 + 20000 + 15 = 2020015.
			int sortKey = entry.GetIngredient().Id;
			switch (entry.GetState())
			{
			case AchievementStatus.Locked:
				sortKey += 2000000;
				break;
			case AchievementStatus.Achieved:
				sortKey += 1000000;
				break;
			case AchievementStatus.RubyOnly:
				sortKey += 0;
				break;
			case AchievementStatus.Received:
				sortKey += 3000000;
				break;
			}
			sortKey += (int)entry.GetIngredient().Type * 10000;
			return sortKey;
		}

		/// <summary>
		/// Passed as the completion callback for each progress report; its result is not used.
		/// </summary>
		private static void OnProgressReported(bool success)
		{
		}
	}
}
