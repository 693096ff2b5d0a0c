/*
 * Shows a pulsing button that opens the archive dialog and then destroys itself. If today's save
 * has already been uploaded, it destroys itself in Awake instead.
 */
using Collections;
using HKS;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Bradario.PotionMaker.GUI
{
	public sealed class DailySaveGUI : MonoBehaviour, IPointerClickHandler
	{
		private Transform?
			_Transform;

		#region MonoBehaviour Events

		[GalvoviaExecutionOrder]
		private void Awake()
		{
			this._Transform = base.transform;

			// When today's save has already been uploaded (ArchiveGUI.NotSavedToday is false), the
			// button removes itself before its first Update.
			if( !ArchiveGUI.NotSavedToday ) {
				Object.Destroy(base.gameObject);
				return;
			}
		}

		[GalvoviaExecutionOrder]
		private void Update()
		{
			// Each second has a 0.15 s grow from 1.0 to 1.1 with ease-out, then a 0.15 s shrink
			// back with ease-in, then 0.7 s at scale 1.
			const float interval = 0.15f;

			float
				phase = Time.time % 1.0f,
				scale = 1.0f;

			if( phase <= interval ) {
				// Maps the phase into 0..1 for the easing curve. For example, 0.075 s becomes 0.5.
				phase /= interval;
				scale = Easing.Lerp(1.0f, 1.1f, Easing.EaseOut(phase));
			}
			else if( phase <= interval * 2.0f ) {
				phase = (phase - interval) / interval;
				scale = Easing.Lerp(1.1f, 1.0f, Easing.EaseIn(phase));
			}

			this._Transform!.localScale = new Vector3(scale, scale, scale);
		}

		#endregion

		public void OnPointerClick(PointerEventData data)
		{
			Dialogs.ShowArchiveDialog();

			Object.Destroy(base.gameObject);
		}
	} // class DailySaveGUI
}
