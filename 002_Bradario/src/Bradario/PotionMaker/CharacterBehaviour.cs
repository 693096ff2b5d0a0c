using System;
using Bradario.PotionMaker.GUI;
using Callbacks;
using Collections;
using UnityEngine;

namespace Bradario.PotionMaker
{
	/// <summary>
	/// The character on screen. Each reaction plays a motion on her Live2D model and says its line
	/// through the speech bubble and the voice.
	/// </summary>
	public sealed class CharacterBehaviour : MonoBehaviour
	{
		/// <summary>
		/// What the character does for one reaction: a motion, a line (a text key) and its voice.
		/// </summary>
		[Serializable]
		public sealed class Reaction
		{
			public TextAsset motion;
			public string line;
			public AudioClip voice;
		}

		public SpeechBubbleGUI speechBubble;
		public CharacterVoiceBehaviour characterVoice;
		public Live2DModel model;
		public TextAsset idleMotion;
		public Reaction open;
		public Reaction hover;
		public Reaction touch;
		public Reaction stroke;
		public Reaction strokeBody;
		public Reaction doubleStroke;

		/// <summary>
		/// True while the hover motion plays: she points, and a press then opens her.
		/// </summary>
		public bool Pointing { get; private set; }

		[Lifecycle]
		void Awake()
		{
			this.model.IdleMotion = live2d.Live2DMotion.loadMotion(this.idleMotion.bytes);
		}

		public void Open()
		{
			this.React(this.open);
		}

		public void Hover()
		{
			this.React(this.hover);
			this.Pointing = true;
			// Back to idle once the motion ends, and no longer pointing.
			this.model.QueueMotion(this.model.IdleMotion, () => this.Pointing = false);
		}

		public void Touch()
		{
			this.React(this.touch);
		}

		public void Stroke()
		{
			this.React(this.stroke);
		}

		public void StrokeBody()
		{
			this.React(this.strokeBody);
		}

		public void DoubleStroke()
		{
			this.React(this.doubleStroke);
		}

		void React(Reaction reaction)
		{
			this.Pointing = false;
			this.model.PlayMotion(live2d.Live2DMotion.loadMotion(reaction.motion.bytes));
			this.speechBubble.Show(Localizer.Get(reaction.line));
			this.characterVoice.Play(reaction.voice);
		}
	}
}
