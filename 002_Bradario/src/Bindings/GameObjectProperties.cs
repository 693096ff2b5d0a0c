/*
 * Lets MoonSharp scripts work with a GameObject: read and set its name and active state, fetch
 * common components, walk its transform hierarchy, and create children or components.
 * CreateBinding builds the registry on top of UserDataFactory.Create() and maps each entry to a
 * private static method. Properties return the Unity object itself, while functions receive
 * CallbackArguments, wrap results with UserData.Create, and return DynValue.Nil when nothing is
 * found. FindChildByName serves both child lookups, and AddComponent<C> serves AddComponentByName.
 * Several entries reuse the StringTable keys of the component registries, so one key names both a
 * property and a component kind.
 */
using Achievements;
using Callbacks;
using Jallelix;
using Galvovia;
using MoonSharp.Interpreter;
using MoonSharp.Interpreter.Loaders;
using StringTables;
using System;
using System.IO;
using Bradario.PotionMaker;
using UnityEngine;
using UnityEngine.UI;
using Galvovia.GUI;

namespace Bindings
{
    public static class GameObjectProperties
	{
		public static BindingRegistry CreateBinding ()
		{
			return new UserDataBuilder<GameObject> (StringTable.GetCachedString629 (), UserDataFactory.Create ())
				.AddProperty (StringTable.GetCachedString630 (), GetName, SetName)
				.AddProperty (StringTable.GetCachedString631 (), GetActiveSelf, SetActiveSelf)
				.AddProperty<RectTransform> (StringTable.GetCachedString632 (), GetRectTransform)
				.AddProperty<Image> (StringTable.GetCachedString633 (), GetImage)
				.AddProperty<Text> (StringTable.GetCachedString634 (), GetText)
				.AddProperty<Button> (StringTable.GetCachedString621 (), GetButton)
				.AddProperty<ParticleSystem> (StringTable.GetCachedString635 (), GetParticleSystem)
				.AddProperty<AudioSource> (StringTable.GetCachedString610 (), GetAudioSource)
				.AddProperty<Slider> (StringTable.GetCachedString636 (), GetSlider)
				.AddProperty<CanvasGroup> (StringTable.GetCachedString624 (), GetCanvasGroup)
                .AddProperty<TouchHandler> (StringTable.GetCachedString637 (), GetTouchHandler)
                .AddProperty (StringTable.GetCachedString638 (), GetChildCount)
                //使用Transform
                .AddProperty<Transform> (StringTable.GetCachedString639 (), GetParent)
                //函数
                .AddFunction (StringTable.GetCachedString640 (), AddComponentByName)
                .AddFunction (StringTable.GetCachedString641 (), Clone)
                .AddFunction (StringTable.GetCachedString642 (), GetChildWithoutRecursive)
				.AddFunction (StringTable.GetCachedString643 (), FindChild)
				.AddFunction (StringTable.GetCachedString644 (), FindChildRecursive)
				;
		}

		/// <summary>
		/// Adds a new C to me and wraps it for Lua. If Unity's AddComponent yields null, scripts
		/// get nil instead of a wrapped null.
		/// </summary>
		private static DynValue AddComponent<C>(GameObject me)
			where C : Component
		{
			C result = me.AddComponent<C> ();
			if (result != null)
				return UserData.Create (result);
			return DynValue.Nil;
		}

		/// <summary>
		/// Checks every direct child before descending, then recurses child by child, so levels are
		/// kept in order only within one branch. If child A's grandchild and child B's child are
		/// both named x, A's grandchild is returned, because A's subtree is searched fully before
		/// B's children. The parent itself is never compared, and names must match exactly under
		/// ordinal string equality.
		/// </summary>
		private static Transform FindChildByName (Transform parent, string name, bool recursive)
		{
			Transform result;
			for (int i = 0; i < parent.childCount; i++)
			{
				result = parent.GetChild (i);
				if (result.name == name)
				{
					return result;
				}
			}
			if (recursive)
			{
				for (int i = 0; i < parent.childCount; i++)
				{
					result = FindChildByName (parent.GetChild (i), name, true);
					if (result != null)
					{
						return result;
					}
				}
			}
			return null;
		}

		private static string GetName (GameObject source)
		{
			return source.name;
		}

		private static void SetName (GameObject source, string value)
		{
			source.name = value;
		}

		private static bool GetActiveSelf (GameObject source)
		{
			return source.activeSelf;
		}

		/// <summary>
		/// SetActive changes only this object's own flag. GetActiveSelf reads that same flag, not
		/// whether the object is active in the hierarchy.
		/// </summary>
		private static void SetActiveSelf (GameObject source, bool value)
		{
			source.SetActive (value);
		}

		/// <summary>
		/// Each component getter returns null when the object has no component of that type.
		/// </summary>
		private static RectTransform GetRectTransform (GameObject source)
		{
			return source.GetComponent<RectTransform> ();
		}

		private static Image GetImage (GameObject source)
		{
			return source.GetComponent <Image> ();
		}

		private static Text GetText (GameObject source)
		{
			return source.GetComponent <Text> ();
		}

		private static Button GetButton (GameObject source)
		{
			return source.GetComponent <Button> ();
		}

		private static ParticleSystem GetParticleSystem (GameObject source)
		{
			return source.GetComponent <ParticleSystem> ();
		}

		private static AudioSource GetAudioSource (GameObject source)
		{
			return source.GetComponent <AudioSource> ();
		}

		private static Slider GetSlider (GameObject source)
		{
			return source.GetComponent <Slider> ();
		}

		private static CanvasGroup GetCanvasGroup (GameObject source)
		{
			return source.GetComponent <CanvasGroup> ();
		}
        private static TouchHandler GetTouchHandler (GameObject source)
        {
            return source.GetComponent <TouchHandler> ();
        }
        //Transform

        private static int GetChildCount (GameObject source)
        {
            return source.transform.childCount;
        }

        /// <summary>
        /// Returns null for a root object.
        /// </summary>
        private static Transform GetParent (GameObject source)
        {
            return source.transform.parent;
        }

		///克隆一个新的空游戏对象
        private static DynValue Clone (GameObject me, CallbackArguments args)
        {
            // With exactly two arguments, args[1] is copied by Instantiate; any other count makes
            // an empty GameObject with an empty name and a RectTransform. Either way the result is
            // parented under me with worldPositionStays false, so it keeps its local position,
            // rotation and scale relative to me.
            GameObject newObject = null;
            if (args.Count == 2)
            {
				///将original克隆为游戏中的对象
                newObject = UnityEngine.Object.Instantiate(args[1].ToObject<GameObject> ());
            }
            else
            {
                newObject = new GameObject (string.Empty, typeof (RectTransform));
            }
            newObject.transform.SetParent (me.transform, false);
            return UserData.Create (newObject);
        }

		//Transform

		private static DynValue GetChildWithoutRecursive (GameObject me, CallbackArguments args)
        {
            // The cast truncates the Lua number toward zero, so 2.7 becomes 2. The index goes to
            // GetChild unchanged, so 0 is the first child.
            int index = (int)args[1].Number;
            return UserData.Create (me.transform.GetChild (index).gameObject);
        }

        private static DynValue FindChild (GameObject me, CallbackArguments args)
        {
            // Searches direct children only; FindChildRecursive below differs only in passing
            // true.
            Transform child = FindChildByName (me.transform, args[1].String, false);
            if (child != null)
            {
                return UserData.Create (child.gameObject);
            }
            return DynValue.Nil;
        }

        private static DynValue FindChildRecursive (GameObject me, CallbackArguments args)
        {
            Transform child = FindChildByName (me.transform, args[1].String, true);
            if (child != null)
                return UserData.Create (child.gameObject);
            return DynValue.Nil;
		}

		private static DynValue AddComponentByName (GameObject me, CallbackArguments args)
		{
			// Compares the name in turn against StringTable entries, each tied to one component
			// type. An unknown or missing name adds nothing and returns nil.
			string name = args[1].String;
			if (name != null)
			{
				if (name == StringTable.GetCachedString633 ())
					return AddComponent<Image> (me);
				if (name == StringTable.GetCachedString634 ())
					return AddComponent<Text> (me);
				if (name == StringTable.GetCachedString645 ())
					return AddComponent<StandardButton> (me);
				if (name == StringTable.GetCachedString646 ())
					return AddComponent<FlatButton> (me);
				if (name == StringTable.GetCachedString636 ())
					return AddComponent<Slider> (me);
				if (name == StringTable.GetCachedString624 ())
					return AddComponent<CanvasGroup> (me);
				if (name == StringTable.GetCachedString637 ())
					return AddComponent<TouchHandler> (me);
			}
			return DynValue.Nil;
		}
	}
}
