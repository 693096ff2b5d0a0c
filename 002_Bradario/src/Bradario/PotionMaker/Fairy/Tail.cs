/*
 * Wags two tail transforms in mirrored rotation for two seconds, swinging up to 20 degrees either
 * way, then returns both to their rest rotation.
 */
using System.Collections;
using Bindings;
using Collections;
using UnityEngine;

namespace Bradario.PotionMaker.Fairy
{
	public class Tail : AnimationBase
	{
		public RectTransform leftTailTransform;

		public RectTransform rightTailTransform;

		protected override IEnumerator Animate()
		{
			Timer timer = new Timer(2f);
			while (timer.IsRunning())
			{
				// Progress times 4π gives two full sine periods per unit of progress. The
				// amplitude is 20 degrees, and the right tail gets the negated angle.
				float angle = Mathf.Sin(timer.GetProgress() * Mathf.PI * 4f) * 20f;
				leftTailTransform.localRotation = Quaternion.Euler(0f, 0f, angle);
				rightTailTransform.localRotation = Quaternion.Euler(0f, 0f, 0f - angle);
				yield return null;
			}
			// Resetting to identity keeps the tails from staying stuck at whatever angle the last
			// frame left them.
			leftTailTransform.localRotation = Quaternion.identity;
			rightTailTransform.localRotation = Quaternion.identity;
		}
	}
}
