/*
 * Flaps two wing transforms in mirrored rotation for 0.6 seconds, up to 20 degrees either way,
 * then returns both to their rest rotation.
 */
using System.Collections;
using Bindings;
using Collections;
using UnityEngine;

namespace Bradario.PotionMaker.Fairy
{
	public class Wing : AnimationBase
	{
		public RectTransform leftWingTransform;

		public RectTransform rightWingTransform;

		protected override IEnumerator Animate()
		{
			Timer timer = new Timer(0.6f);
			while (timer.IsRunning())
			{
				// Progress times 8π gives four sine periods per unit of progress, so this is
				// faster than the tail. The left wing takes the negated angle.
				float angle = Mathf.Sin(timer.GetProgress() * Mathf.PI * 8f) * 20f;
				leftWingTransform.localRotation = Quaternion.Euler(0f, 0f, 0f - angle);
				rightWingTransform.localRotation = Quaternion.Euler(0f, 0f, angle);
				yield return null;
			}
			// Resetting to identity keeps the wings from staying stuck at the angle of the final
			// frame.
			leftWingTransform.localRotation = Quaternion.identity;
			rightWingTransform.localRotation = Quaternion.identity;
		}
	}
}
