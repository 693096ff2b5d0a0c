using UnityEngine;
using System.Collections;

namespace Achievements
{

	public abstract partial class AchievementRateView
	{
		/// <summary>
		/// Shows the rate, then parents the listed items under itemRoot, one a frame.
		/// </summary>
		IEnumerator CreateItems()
		{
			this.SetAchievementRate(this.AchievementRate);
			foreach (GameObject item in this.GetItems())
			{
				item.transform.SetParent(this.itemRoot, false);
				yield return null;
			}
		}

	}
}
