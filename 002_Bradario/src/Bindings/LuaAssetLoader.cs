/*
 * Exposes an AssetDictionary to MoonSharp Lua scripts as user data with one added function, and
 * registers AudioClip as a Lua user-data type. The function looks up an asset by the string in the
 * second call argument and returns it wrapped with UserData.Create, or nil when the key is absent.
 */
using System;
using Achievements;
using Callbacks;
using Galvovia;
using MoonSharp.Interpreter;
using StringTables;
using UnityEngine;

namespace Bindings
{
    public static class LuaAssetLoader
    {
        private static Func<AssetDictionary, CallbackArguments, DynValue> assetPicker;

        public static BindingRegistry GetLuaAssetLoader()
        {
            var builder = new UserDataBuilder<AssetDictionary>(StringTable.GetCachedString607());
            var functionName = StringTable.GetCachedString608();
            // The picker delegate is assigned once and kept in the static field, so every later
            // builder reuses the same delegate.
            if (assetPicker == null)
            {
                assetPicker = BuiltinAssetPick;
            }

            return builder.AddFunction(functionName, assetPicker);
        }

        private static DynValue BuiltinAssetPick(AssetDictionary assets, CallbackArguments args)
        {
            UnityEngine.Object result;
            if (assets.TryGetValue(args[1].String, out result))
            {
                return UserData.Create(result);
            }

            return DynValue.Nil;
        }
    }

    public static class AudioClipLoader
    {
        public static BindingRegistry CreateAudioClipLoader()
        {
            return new UserDataBuilder<AudioClip>(StringTable.GetCachedString609());
        }
    }
}
