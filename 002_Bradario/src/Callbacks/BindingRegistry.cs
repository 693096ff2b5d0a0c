/*
 * Keeps, under a name and a CLR type, three name-keyed maps: getters that read a script value from
 * a target object, setters that write one, and constant script values. The second constructor
 * starts from copies of another registry's maps, so entries added later stay out of the source,
 * while the delegates and DynValues inside are shared. The Get...Map accessors hand out the live
 * dictionaries, so adding through them changes this registry.
 */
using System.Collections.Generic;
using System;
using System.Runtime.CompilerServices;
using MoonSharp.Interpreter;

namespace Callbacks
{
	public class BindingRegistry
	{
		readonly string name;
		readonly Type valueType;
		protected readonly Dictionary<string, ScriptGetter> getters;
		protected readonly Dictionary<string, ScriptSetter> setters;
		protected readonly Dictionary<string, DynValue> constants;

		public delegate DynValue ScriptGetter (object target);
		public delegate void ScriptSetter (object target, DynValue value);

		public BindingRegistry(string name, Type valueType)
		{
			this.name = name;
			this.valueType = valueType;
			getters = new Dictionary<string, ScriptGetter>();
			setters = new Dictionary<string, ScriptSetter>();
			constants = new Dictionary<string, DynValue>();
		}
		/// <summary>
		/// source must be non-null; its three maps are read only once, here, and later changes to
		/// source do not reach this registry.
		/// </summary>
		public BindingRegistry(string name, Type valueType, BindingRegistry source)
		{
			this.name = name;
			this.valueType = valueType;
			getters = new Dictionary<string, ScriptGetter>(source.getters);
			setters = new Dictionary<string, ScriptSetter>(source.setters);
			constants = new Dictionary<string, DynValue>(source.constants);
		}

		[SpecialName]
		public string GetName() {
			return name;
		}
		[SpecialName]
		public Type GetValueType() {
			return valueType;
		}
		[SpecialName]
		public IDictionary<string, ScriptGetter> GetGetterMap () {
			return getters;
		}
		[SpecialName]
		public IDictionary<string, ScriptSetter> GetSetterMap () {
			return setters;
		}
		[SpecialName]
		public IDictionary<string, DynValue> GetConstantMap () {
			return constants;
		}
	}
}
