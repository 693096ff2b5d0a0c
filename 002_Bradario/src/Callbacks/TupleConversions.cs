using System;
using MoonSharp.Interpreter;
using StringTables;
using UnityEngine;

namespace Callbacks
{
    /// <summary>
    /// Creates the base script binding registry used by MoonSharp.
    /// </summary>
    public static class UserDataFactory
    {
        /// <summary>
        /// Creates the base (generic, single-parameter) script binding registry.
        /// </summary>
        /// <returns>The base binding registry.</returns>
        public static BindingRegistry Create ()
        {
            // Every getter, setter and callback added to this registry casts its script target to
            // UnityEngine.Object.
            return new Achievements.UserDataBuilder<UnityEngine.Object> (StringTable.GetCachedString691());
        }
    }

    /// <summary>
    /// Converts Unity Vector2, Vector3, Rect and Color values to MoonSharp tuples and reads them back from callback arguments.
    /// </summary>
    public static class TupleConversions
    {
        /// <summary>
        /// A tuple reaches Lua as several return values, so a script writes `local x, y =
        /// obj:pos()`, not a table.
        /// </summary>
        public static DynValue ToTuple (this Vector2 v)
        {
            return DynValue.NewTuple (
                DynValue.NewNumber (v.x),
                DynValue.NewNumber (v.y)
            );
        }

        public static DynValue ToTuple (this Vector3 v)
        {
            return DynValue.NewTuple (
                DynValue.NewNumber (v.x),
                DynValue.NewNumber (v.y),
                DynValue.NewNumber (v.z)
            );
        }

        /// <summary>
        /// Order is x, y, width, height, matching the four values a script would pass back.
        /// </summary>
        public static DynValue ToTuple(this Rect rect)
        {
            return DynValue.NewTuple(
                DynValue.NewNumber(rect.x),
                DynValue.NewNumber(rect.y),
                DynValue.NewNumber(rect.width),
                DynValue.NewNumber(rect.height)
            );

        }

        /// <summary>
        /// Order is r, g, b, a, the same order ReadColor expects.
        /// </summary>
        public static DynValue ToTuple(this Color color)
        {
            return DynValue.NewTuple(
                DynValue.NewNumber(color.r),
                DynValue.NewNumber(color.g),
                DynValue.NewNumber(color.b),
                DynValue.NewNumber(color.a)
            );

        }

        /// <summary>
        /// Reads two consecutive arguments starting at index. Lua numbers are doubles and are
        /// narrowed to float here.
        /// </summary>
        public static Vector2 ReadVector2 (this CallbackArguments args, int index)
        {
            return new Vector2 (
                (float)args [index].Number,
                (float)args [index + 1].Number
            );
        }

        public static Vector3 ReadVector3 (this CallbackArguments args, int index)
        {
            return new Vector3 (
                (float)args [index].Number,
                (float)args [index + 1].Number,
                (float)args [index + 2].Number
            );
        }

        /// <summary>
        /// Reads four consecutive arguments (r, g, b, a) starting at index, so all four must be
        /// passed, alpha included.
        /// </summary>
        public static Color ReadColor(this CallbackArguments args, int index)
        {
            return new Color(
                (float)args[index].Number,
                (float)args[index + 1].Number,
                (float)args[index + 2].Number,
                (float)args[index + 3].Number
            );
        }

        /// <summary>
        /// Vectors are structs, so these helpers return a changed copy and leave the original as it
        /// was.
        /// </summary>
        public static Vector2 WithX (this Vector2 vec, float x)
        {
            return new Vector2 (x, vec.y);
        }

        public static Vector2 WithY (this Vector2 vec, float y)
        {
            return new Vector2(vec.x, y);
        }

        public static Vector3 WithX (this Vector3 vec, float x)
        {
            return new Vector3 (x, vec.y, vec.z);
        }

        public static Vector3 WithY (this Vector3 vec, float y)
        {
            return new Vector3 (vec.x, y, vec.z);
        }

        public static Vector3 WithZ (this Vector3 vec, float z)
        {
            return new Vector3 (vec.x, vec.y, z);
        }
    }
}
