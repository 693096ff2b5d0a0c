/*
 * Exposes Unity's AudioSource to MoonSharp scripts through a UserDataBuilder registry named from
 * the StringTable. Clip, loop and volume get getter and setter pairs, while playing state and time
 * are registered with a getter only. Play, stop, pause and unpause are actions. Every entry is a
 * one-line static method that forwards to the matching AudioSource member.
 */
using Achievements;
using Callbacks;
using Jallelix;
using Galvovia;
using MoonSharp.Interpreter;
using MoonSharp.Interpreter.Loaders;
using StringTables;
using UnityEngine;

namespace Bindings
{
	public static class AudioSourceProperties
	{
		public static BindingRegistry CreateBinding ()
		{
			// The builder receives a newly built Behaviour registry as its second argument. The
			// clip entry uses the same StringTable key that AudioClipBinding uses as its type
			// name.
			return new UserDataBuilder<AudioSource> (StringTable.GetCachedString610 (), BehaviourProperties.CreateBinding ())
				.AddProperty<AudioClip> (StringTable.GetCachedString609 (), GetClip, SetClip)
				.AddProperty (StringTable.GetCachedString611 (), GetLoop, SetLoop)
				.AddProperty (StringTable.GetCachedString612 (), GetVolume, SetVolume)
				.AddProperty (StringTable.GetCachedString613 (), GetIsPlaying)
				.AddProperty (StringTable.GetCachedString614 (), GetTime)
				.AddAction (StringTable.GetCachedString615 (), Play)
				.AddAction (StringTable.GetCachedString616 (), Stop)
				.AddAction (StringTable.GetCachedString617 (), Pause)
				.AddAction (StringTable.GetCachedString618 (), UnPause)
				;
		}

		private static AudioClip GetClip (AudioSource source)
		{
			return source.clip;
		}

		private static void SetClip (AudioSource source, AudioClip value)
		{
			source.clip = value;
		}

		private static bool GetLoop (AudioSource source)
		{
			return source.loop;
		}

		private static void SetLoop (AudioSource source, bool value)
		{
			source.loop = value;
		}

		private static float GetVolume (AudioSource source)
		{
			return source.volume;
		}

		private static void SetVolume (AudioSource source, float value)
		{
			source.volume = value;
		}

		private static bool GetIsPlaying (AudioSource source)
		{
			return source.isPlaying;
		}

		private static float GetTime (AudioSource source)
		{
			return source.time;
		}

		private static void Play (AudioSource source)
		{
			source.Play ();
		}
		private static void Stop (AudioSource source)
		{
			source.Stop ();
		}
		private static void Pause (AudioSource source)
		{
			source.Pause ();
		}
		private static void UnPause (AudioSource source)
		{
			source.UnPause ();
		}
	}
}
