/*
 * Lets scripts attach Lua callbacks to a TouchHandler's pointer-down, pointer-up and drag events
 * and clear all three, on top of BehaviourProperties.CreateBinding(). Each add action takes
 * args[1] as the callback and wraps it through CreateListener before handing it to the event.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using MoonSharp.Interpreter;
using Achievements;
using Bindings;
using StringTables;

namespace Callbacks
{
	public static class TouchBindings
	{
		public static BindingRegistry Register()
		{
			return new UserDataBuilder<Bradario.PotionMaker.TouchHandler>(StringTable.GetCachedString637(), BehaviourProperties.CreateBinding())
				.AddAction(StringTable.GetCachedString673(), AddPointerDownListener)
				.AddAction(StringTable.GetCachedString674(), AddPointerUpListener)
				.AddAction(StringTable.GetCachedString675(), AddDragListener)
				.AddAction(StringTable.GetCachedString623(), RemoveAllListeners);
		}

		/// <summary>
		/// The listener drops the PointerEventData and passes the handler's GameObject, captured at
		/// this point, as the closure's only argument.
		/// </summary>
		static UnityEngine.Events.UnityAction<PointerEventData> CreateListener(GameObject target, DynValue callback)
		{
			return e => LuaRuntime.InvokeClosure(callback.Function, new object[] { target });
		}

		/// <summary>
		/// UnityEvent keeps duplicates, so adding the same callback twice runs it twice on each
		/// event.
		/// </summary>
		static void AddPointerDownListener(Bradario.PotionMaker.TouchHandler handler, CallbackArguments args)
		{
			handler.GetPointerDown().AddListener(CreateListener(handler.gameObject, args[1]));
		}

		static void AddPointerUpListener(Bradario.PotionMaker.TouchHandler handler, CallbackArguments args)
		{
			handler.GetPointerUp().AddListener(CreateListener(handler.gameObject, args[1]));
		}

		static void AddDragListener(Bradario.PotionMaker.TouchHandler handler, CallbackArguments args)
		{
			handler.GetDrag().AddListener(CreateListener(handler.gameObject, args[1]));
		}

		/// <summary>
		/// Removes only the listeners added at runtime; persistent listeners set up in the
		/// Inspector stay in place.
		/// </summary>
		static void RemoveAllListeners(Bradario.PotionMaker.TouchHandler handler)
		{
			handler.GetPointerDown().RemoveAllListeners();
			handler.GetPointerUp().RemoveAllListeners();
			handler.GetDrag().RemoveAllListeners();
		}
	}
}
