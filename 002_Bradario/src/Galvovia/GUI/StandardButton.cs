/*
 * Every StandardButton plays one static click clip, set through SetClickAudio, before the base
 * Button handles the click.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Galvovia.GUI
{
    /// <summary>
    /// A button that plays the click sound every button shares.
    /// </summary>
    public class StandardButton : Button
    {
        public static AudioClip Click { get; private set; }

        public static void SetClickAudio(AudioClip clip)
        {
            // Until this runs, Click is null, and Sound2D.Play then plays nothing.
            Click = clip;
        }

        public override void OnPointerClick(PointerEventData eventData)
        {
            if (this.isActiveAndEnabled && this.interactable)
            {
                Sound2D.Play(Click);
            }
            base.OnPointerClick(eventData);
        }
    }
}
