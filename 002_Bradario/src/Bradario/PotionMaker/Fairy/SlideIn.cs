/*
 * Slides an element into place while fading it in. It starts from a random offset (x between 100
 * and 200, y between -200 and -100) and moves to the origin over 0.3 seconds, then calls Finish.
 */
using System.Collections;
using Bindings;
using Collections;
using UnityEngine;

namespace Bradario.PotionMaker.Fairy
{
	public class SlideIn : AnimationBase
	{
		protected override IEnumerator Animate()
		{
			float startX = UnityEngine.Random.Range(100f, 200f);
			float startY = UnityEngine.Random.Range(-100f, -200f);
			Timer timer = new Timer(0.3f);
			while (timer.IsRunning())
			{
				// X uses EaseOut and y uses EaseIn of the same progress value, so the two axes
				// follow different curves and the path bends.
				base.SetPosition(new Vector2(Easing.Lerp(startX, 0f, Easing.EaseOut(timer.GetProgress())), Easing.Lerp(startY, 0f, Easing.EaseIn(timer.GetProgress()))));
				base.SetAlpha(Easing.Lerp(0f, 1f, timer.GetProgress()));
				yield return null;
			}
			base.Finish();
		}
	}
}
