/*
 * Keeps a static registry of every live event button so static calls can reach the button for a
 * given slot. ShowEventForSlot puts a button into the new-event state with a name, and UpdateSlot
 * loads a timed offer into the button whose slot equals the offer's Revision. Loading an offer
 * moves the point-gained subscription to it, takes the button sprite from the offer's asset bundle
 * and shows the button. Clicking then opens the event or, with nothing loaded, a message box whose
 * first button starts Popup through showPopupChecker.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using Bindings;
using Callbacks;
using Collections;
using StringTables;

namespace Bradario.PotionMaker.GUI
{

public sealed partial class RemoteEventButtonGUI : ResultPopupBase
{
	public int slot;
	public Image image;
	public Sprite newEventSprite;
	public ParticleSystem loadedFx;
	private TimedOffer loadedEvent;
	private string newEventName;
	private CoroutineRunner showPopupChecker;

	/// <summary>
	/// Filled in Awake and emptied in OnDestroy. Both lookups stop at the first button with a
	/// matching slot, so any later button sharing that slot is never reached.
	/// </summary>
	private static List<RemoteEventButtonGUI> instances;

	static RemoteEventButtonGUI()
	{
		RemoteEventButtonGUI.instances = new List<RemoteEventButtonGUI>(4);
	}

	public static IList<RemoteEventButtonGUI> AllButtons
	{
		get
		{
			return RemoteEventButtonGUI.instances;
		}
	}

	public TimedOffer LoadedEvent
	{
		get
		{
			return this.loadedEvent;
		}
		set
		{
			// The old offer's OnPointGained handler is removed before switching, so only the
			// current offer triggers the effect. Setting null also hides the button.
			if (this.loadedEvent != null)
			{
				this.loadedEvent.RemoveChanged(new EventHandler(OnPointGained));
			}

			this.loadedEvent = value;

			if (this.loadedEvent != null)
			{
				this.loadedEvent.AddChanged(new EventHandler(OnPointGained));
				AssetBundle bundle = (AssetBundle)this.loadedEvent.Bundle;
				this.image.sprite = (Sprite)bundle.LoadAsset(StringTable.StringAt1045(), typeof(Sprite));
				this.image.SetNativeSize();
				gameObject.SetActive(true);
			}
			else
			{
				gameObject.SetActive(false);
			}
		}
	}

	protected override bool ShouldBeVisible
	{
		get { return this.loadedEvent != null && this.loadedEvent.IsWithinWindow(); }
	}

	public static void ShowEventForSlot(int slot, string name)
	{
		for (int i = 0; i < instances.Count; i++)
		{
			if (instances[i].slot == slot)
			{
				instances[i].SetNewEvent(name);
				break;
			}
		}
	}

	public static void UpdateSlot(TimedOffer offer)
	{
		for (int i = 0; i < instances.Count; i++)
		{
			if (instances[i].slot == offer.Revision)
			{
				instances[i].LoadEvent(offer);
				break;
			}
		}
	}

	private void SetNewEvent(string name)
	{
		// Clearing LoadedEvent first detaches from any offer and hides the button, so the code
		// below reactivates it with the new-event sprite.
		this.LoadedEvent = null;
		this.newEventName = name;
		this.image.sprite = this.newEventSprite;
		this.image.SetNativeSize();
		gameObject.SetActive(true);
	}

	private void LoadEvent(TimedOffer offer)
	{
		this.LoadedEvent = offer;
		this.newEventName = null;
	}

	[Lifecycle]
	protected override void Awake()
	{
		base.Awake();
		this.showPopupChecker = new CoroutineRunner(this);
		instances.Add(this);
	}

	[Lifecycle]
	private void OnDestroy()
	{
		this.LoadedEvent = null;
		instances.Remove(this);
	}

	public override void OnPointerClick(PointerEventData eventData)
	{
		if (this.loadedEvent != null)
		{
			Dialogs.ShowRemoteEvent(this.loadedEvent);
		}
		else
		{
			Action<int> callback = (res) => { if (res == 0) this.CheckPopup(); };
			Dialogs.ShowMessageBoxWithButtons(Localizer.Get(StringTable.GetCachedString698()), 
				Localizer.Get(StringTable.StringAt1046()),
				Localizer.Get(StringTable.StringAt1047()),
				Localizer.Get(StringTable.GetCachedString500()), Direction.Up, Direction.Down, callback);
		}
	}

	private void CheckPopup()
	{
		this.showPopupChecker.Start(this.Popup());
	}
}

}
