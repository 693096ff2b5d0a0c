/*
 * Dialog base that closes on any pointer click and, through ShowCongratulation, calls Play on its
 * assigned congratulation GUI.
 */
using UnityEngine;
using Bindings;
using Bradario.PotionMaker.GUI;

namespace Achievements
{
public abstract class CongratulationBase : DialogBase
{
	public CongratulationGUI congratulation;

	public override void OnPointerClick(UnityEngine.EventSystems.PointerEventData ped)
	{
		this.Close ();
	}

	public void ShowCongratulation()
	{
		congratulation.Play ();
	}
}
}
