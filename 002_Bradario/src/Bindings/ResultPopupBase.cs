/*
 * Base for clickable result popups. Awake shows or hides the object according to the subclass's
 * ShouldBeVisible, and OnPointGained, shaped as an EventHandler, activates and plays pointGainedFx
 * when one is assigned.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using Collections;

namespace Bindings
{

public abstract class ResultPopupBase : MonoBehaviour, IPointerClickHandler
{
	public ParticleSystem pointGainedFx;

	protected abstract bool ShouldBeVisible { get; }

	public abstract void OnPointerClick(PointerEventData eventData);

	[Lifecycle]
	protected virtual void Awake()
	{
		gameObject.SetActive(this.ShouldBeVisible);
	}

	protected void OnPointGained(object sender, EventArgs e)
	{
		if (pointGainedFx != null)
		{
			pointGainedFx.gameObject.SetActive(true);
			pointGainedFx.Play();
		}
	}
}

}
