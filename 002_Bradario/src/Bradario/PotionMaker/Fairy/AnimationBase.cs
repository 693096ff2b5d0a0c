using System.Collections;
using Collections;
using UnityEngine;

namespace Bradario.PotionMaker.Fairy
{
	/// <summary>
	/// One animation step of a fairy: it plays Animate each time it is enabled, moving and fading
	/// its own object.
	/// </summary>
	public abstract class AnimationBase : MonoBehaviour
	{
		protected abstract IEnumerator Animate();

		[Lifecycle]
		void OnEnable()
		{
			StartCoroutine(this.Animate());
		}

		/// <summary>
		/// The offset from the step's rest position, which is the origin of its parent.
		/// </summary>
		protected void SetPosition(Vector2 position)
		{
			((RectTransform)this.transform).anchoredPosition = position;
		}

		protected void SetAlpha(float alpha)
		{
			this.GetComponent<CanvasGroup>().alpha = alpha;
		}

		/// <summary>
		/// Leaves the step at rest: in place and fully shown.
		/// </summary>
		protected void Finish()
		{
			this.SetPosition(Vector2.zero);
			this.SetAlpha(1f);
		}
	}
}
