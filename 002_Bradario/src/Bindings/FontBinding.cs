/*
 * Builds a script binding for Unity's Font under a StringTable name, with no properties and no
 * second builder argument.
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
	public static class FontBinding
	{

		public static BindingRegistry CreateBinding()
		{
			return new UserDataBuilder<Font>(StringTable.GetCachedString628());
		}

	}

}
