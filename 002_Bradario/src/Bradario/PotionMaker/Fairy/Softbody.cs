/*
 * Makes the object wobble by squashing and stretching its local scale in a loop. Awake creates a
 * coroutine runner, OnEnable starts the animation through it and OnDisable stops it. Each frame
 * the coroutine turns elapsed time into a phase, samples one curve for X and one for Y, and sets
 * the X and Y scale from them while keeping Z at 1.
 */
using System.Collections;
using UnityEngine;

namespace Bradario.PotionMaker.Fairy
{
	public sealed class Softbody : MonoBehaviour
	{
		private Collections.CoroutineRunner
			coroutine;

		public AnimationCurve scaleXCurve;
		public AnimationCurve scaleYCurve;

		public Vector2
			minScale = new Vector2(0.9f, 0.9f);

		public Vector2 scaleSize = new Vector2(0.1f, 0.1f);

		public float speed = 1.0f;

		#region MonoBehaviour Events

		[Collections.Lifecycle]
		private void Awake() => this.coroutine = new(this);

		[Collections.Lifecycle]
		private void OnEnable() => this.coroutine.Start(this.AnimateScale());

		[Collections.Lifecycle]
		private void OnDisable() => this.coroutine.Stop();

		#endregion

		private IEnumerator AnimateScale()
		{
			// Waits one frame, so the start time and the first scale are taken a frame after
			// OnEnable.
			yield return null;

			Transform
				transform = base.transform;

			float
				startTime = Time.time,
				phase;

			while( true ) {
				// The phase wraps into [0,1) every 1/speed seconds. For example, with speed 2 and
				// 0.7 s elapsed, 1.4 % 1 gives 0.4.
				phase = ((Time.time - startTime) * this.speed) % 1.0f;

				// Each axis is minScale plus the curve value times scaleSize. With the defaults
				// and a curve value of 1, that is 0.9 + 1 * 0.1 = 1.0.
				transform.localScale =
					new Vector3(
						this.minScale.x + (this.scaleXCurve.Evaluate(phase) * this.scaleSize.x),
						this.minScale.y + (this.scaleYCurve.Evaluate(phase) * this.scaleSize.y),
						1f
						);

				yield return null;
			}
		}
	} // class Softbody
}
