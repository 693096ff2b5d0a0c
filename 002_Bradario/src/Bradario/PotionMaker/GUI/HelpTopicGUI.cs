/*
 * A help topic whose toggle button shows or hides its description object. Every Expand raises the
 * shown event and every Collapse raises the hidden event, even when the state does not change.
 * Awake collapses the topic, so it starts hidden. GetHeight and SetVerticalPosition let a
 * container stack topics using the current expanded state.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace Bradario.PotionMaker.GUI
{
    using Collections;

	public sealed class HelpTopicGUI : MonoBehaviour
	{
		public Button toggleButton;

		public GameObject descriptionObject;

		private RectTransform selfTransform;

		private RectTransform descriptionTransform;

		/// <summary>
		/// Handlers are added and removed through the methods below. They run with the sender set
		/// to this topic.
		/// </summary>
		private EventHandler descriptionShown;

		private EventHandler descriptionAfterHidden;

		/// <summary>
		/// Synchronized locks on this instance, so adding and removing handlers for both events is
		/// serialized.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void AddShownHandler(EventHandler value)
		{
			this.descriptionShown = (EventHandler)Delegate.Combine(this.descriptionShown, value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void RemoveShownHandler(EventHandler value)
		{
			this.descriptionShown = (EventHandler)Delegate.Remove(this.descriptionShown, value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void AddHiddenHandler(EventHandler value)
		{
			this.descriptionAfterHidden = (EventHandler)Delegate.Combine(this.descriptionAfterHidden, value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void RemoveHiddenHandler(EventHandler value)
		{
			this.descriptionAfterHidden = (EventHandler)Delegate.Remove(this.descriptionAfterHidden, value);
		}

		public int GetVerticalPosition()
		{
			return (int)this.selfTransform.anchoredPosition.y;
		}

		public void SetVerticalPosition(int value)
		{
			Vector2 anchoredPosition = this.selfTransform.anchoredPosition;
			anchoredPosition.y = value;
			this.selfTransform.anchoredPosition = anchoredPosition;
		}

		/// <summary>
		/// A collapsed topic is 45 units. Expanded, it adds a 10-unit gap plus the description's
		/// full bounds height, truncated to int. For extents.y of 50, that gives 45 + 10 + 100 =
		/// 155.
		/// </summary>
		public int GetHeight()
		{
			int height = 45;
			if (this.IsExpanded())
			{
				height += 10;
				Bounds bounds = RectTransformUtility.CalculateRelativeRectTransformBounds(this.descriptionTransform);
				height += (int)(bounds.extents.y * 2f);
			}
			return height;
		}

		public bool IsExpanded()
		{
			// Uses the description object's own active flag, so a hidden parent does not change
			// the result.
			return this.descriptionObject.activeSelf;
		}

		[Lifecycle]
		private void Awake()
		{
			this.selfTransform = (RectTransform)base.transform;
			this.descriptionTransform = (RectTransform)this.descriptionObject.transform;
			this.toggleButton.onClick.AddListener(this.Toggle);
			// Collapsing here deactivates the description and raises the hidden event for any
			// handlers already attached.
			this.Collapse();
		}

		public void Expand()
		{
			this.descriptionObject.SetActive(true);
			if (this.descriptionShown != null)
			{
				this.descriptionShown(this, EventArgs.Empty);
			}
		}

		public void Collapse()
		{
			this.descriptionObject.SetActive(false);
			if (this.descriptionAfterHidden != null)
			{
				this.descriptionAfterHidden(this, EventArgs.Empty);
			}
		}

		private void Toggle()
		{
			if (this.IsExpanded())
			{
				this.Collapse();
			}
			else
			{
				this.Expand();
			}
		}
	}
}
