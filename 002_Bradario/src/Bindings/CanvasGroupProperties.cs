/*
 * Builds a CanvasGroup registry directly on a fresh Component registry, not on Behaviour. It
 * exposes alpha as a read-write float that is passed to and from the component unchanged.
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
	public static class CanvasGroupProperties
	{
		public static BindingRegistry CreateBinding ()
		{
			return new UserDataBuilder<CanvasGroup> (StringTable.GetCachedString624 (), ComponentProperties.CreateBinding ())
                .AddProperty (StringTable.GetCachedString625 (), GetAlpha, SetAlpha)
				;
		}

		private static float GetAlpha (CanvasGroup source)
		{
			return source.alpha;
		}

		private static void SetAlpha (CanvasGroup source, float value)
		{
			source.alpha = value;
		}
	}
}
