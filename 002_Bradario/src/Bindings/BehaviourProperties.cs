/*
 * Builds the Behaviour registry with one read-write entry backed by the enabled flag, passing a
 * newly built Component registry as the builder's second argument. The AudioSource and Button
 * registries receive this registry as theirs.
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
	public static class BehaviourProperties
	{
		public static BindingRegistry CreateBinding ()
		{
			return new UserDataBuilder<Behaviour> (StringTable.GetCachedString619 (), ComponentProperties.CreateBinding ())
				.AddProperty (StringTable.GetCachedString620 (), GetEnabled, SetEnabled)
				;
		}

		private static bool GetEnabled (Behaviour source)
		{
			return source.enabled;
		}

		private static void SetEnabled (Behaviour source, bool value)
		{
			source.enabled = value;
		}
	}
}
