using System.Collections;
using Bindings;

namespace Bradario.PotionMaker.GUI
{

public sealed partial class RemoteEventButtonGUI
{
	/// <summary>
	/// Loads the new event the player agreed to open. Its bundle's offer takes this button, the
	/// loaded effect plays and the event's information screen opens. With no bundle, or outside
	/// the offer's window, the button hides.
	/// </summary>
	private IEnumerator Popup()
	{
		yield return null;
		TimedOffer offer = RemoteEventSystem.Instance.LoadBundle(this.newEventName);
		if (offer == null || !offer.IsWithinWindow())
		{
			this.LoadedEvent = null;
			yield break;
		}
		this.loadedFx.gameObject.SetActive(true);
		this.loadedFx.Play();
		Dialogs.ShowRemoteEvent(offer);
	}
}

}
