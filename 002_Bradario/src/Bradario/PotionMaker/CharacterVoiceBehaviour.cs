using Galvovia;
using UnityEngine;

namespace Bradario.PotionMaker
{
	/// <summary>
	/// The character's voice: one clip at a time, a new line cuts off the one before.
	/// </summary>
	public sealed class CharacterVoiceBehaviour : MonoBehaviour
	{
		public AudioSource voiceSource;

		public void Play(AudioClip clip)
		{
			// The voice is silent while the game's sound is muted.
			if (Sound2D.Muted || clip == null)
			{
				return;
			}
			this.voiceSource.Stop();
			this.voiceSource.clip = clip;
			this.voiceSource.Play();
		}
	}
}
