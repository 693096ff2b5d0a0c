/*
 * Gives scripts a Button registry, built on a fresh Behaviour registry, with one action that
 * attaches a Lua closure to onClick and one that clears onClick listeners.
 */
using Achievements;
using Callbacks;
using Jallelix;
using Galvovia;
using MoonSharp.Interpreter;
using StringTables;
using UnityEngine;
using UnityEngine.UI;

namespace Bindings
{
	public static class ButtonProperties
	{
		public static BindingRegistry CreateBinding ()
		{
			return new UserDataBuilder<Button> (StringTable.GetCachedString621 (), BehaviourProperties.CreateBinding ())
				.AddAction (StringTable.GetCachedString622 (), AddOnClickListener)
				.AddAction (StringTable.GetCachedString623 (), RemoveAllOnClickListener)
				;
		}

		/// <summary>
		/// With only one argument, the handlers already on onClick run at once and nothing is
		/// added. Otherwise the closure in args[1] is attached, and each click calls it with the
		/// button's GameObject as its only argument.
		/// </summary>
		private static void AddOnClickListener(Button source, CallbackArguments args)
		{
			if (args.Count == 1)
			{
				source.onClick.Invoke ();
				return;
			}
			Closure closure = args[1].Function;
			source.onClick.AddListener (() => LuaRuntime.InvokeClosure (closure, new object[] { source.gameObject }));
		}

		private static void RemoveAllOnClickListener(Button source)
		{
			source.onClick.RemoveAllListeners ();
		}
	}
}
