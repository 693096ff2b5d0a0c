/*
 * Builds a script binding for Unity's AudioClip under a StringTable name, with no properties and
 * no second builder argument.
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
	public static class AudioClipBinding
	{

		public static BindingRegistry CreateBinding()
		{
			return new UserDataBuilder<AudioClip>(StringTable.GetCachedString609());
		}

	}

}
