/*
 * Shows an achievement rate as a slider and a whole-number percentage, and fills a container with
 * item objects each time the view is enabled. OnDisable destroys those children, so every enable
 * starts from an empty container. Subclasses supply the rate and the items.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using Bindings;
using Collections;
using StringTables;

namespace Achievements
{

	public abstract partial class AchievementRateView : DialogBase
	{
		public UnityEngine.UI.Slider achievementRateSlider;
		public UnityEngine.UI.Text achievementRateText;
		public GameObject itemContainer;
		Transform itemRoot;

		#region "MonoBehaviour"

		[Lifecycle]
		protected override void OnEnable()
		{
			base.OnEnable();
			this.itemRoot = this.itemContainer.transform;
			this.StartItemsView();
		}

		[Lifecycle]
		protected override void OnDisable()
		{
			base.OnDisable();
			EffectUtility.DestroyChildren(this.itemRoot);
		}

		#endregion

		void StartItemsView()
		{
			this.StartCoroutine(this.CreateItems());
		}

		void SetAchievementRate(float rate)
		{
			rate = Mathf.Clamp01(rate);
			this.achievementRateSlider.minValue = 0.0f;
			this.achievementRateSlider.maxValue = 1.0f;
			this.achievementRateSlider.value = rate;
			// The rate is truncated to a percentage, not rounded: 0.456 gives 45, and an input of
			// 1.3 is clamped first and gives 100.
			this.achievementRateText.text = string.Format(StringTable.GetCachedString594(), (int)(rate * 100.0f));
		}

		protected abstract float AchievementRate { get; }

		protected abstract IEnumerable<GameObject> GetItems();

		protected GameObject CreateItemObject()
		{
			return new GameObject(string.Empty, new System.Type[] { typeof(RectTransform) });
		}

		/// <summary>
		/// The sequence is lazy, so each new GameObject is made only as the caller iterates, and an
		/// n of zero or less yields none.
		/// </summary>
		protected IEnumerable<GameObject> EnumerateItems(int n)
		{
			for (int i = 0; i < n; i++)
			{
				yield return this.CreateItemObject();
			}
		}

	}
}
