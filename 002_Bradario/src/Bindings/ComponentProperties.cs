/*
 * Builds the root Component registry, with no second builder argument, exposing the owning
 * GameObject read-only. The Behaviour and CanvasGroup registries build on it.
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
	public static class ComponentProperties
	{
		public static BindingRegistry CreateBinding ()
		{
			return new UserDataBuilder<Component> (StringTable.GetCachedString626 ())
				.AddProperty<GameObject> (StringTable.GetCachedString627 (), GetGameObject)
				;
		}

		private static GameObject GetGameObject (Component source)
		{
			return source.gameObject;
		}

	}
}
