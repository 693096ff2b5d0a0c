/*
 * Converts values between the JSON model (JsonValue) and MoonSharp Lua values in both directions,
 * recursing into arrays, objects and tables. JSON arrays become 1-based Lua tables. On the way
 * back, a table becomes a JSON array only when IsSequence finds its keys are exactly 1..n, with
 * the pairs sorted by PairKeyComparer; any other table becomes an object with string keys.
 */
namespace Bindings
{
    using System.Collections.Generic;
    using System.Linq;

    using MoonSharp.Interpreter;

    using Collections;

    /// <summary>JsonValue와 DynValue 사이의 변환을 제공합니다.</summary>
    public static class LuaConverter
    {
        /// <summary>테이블이 1부터 연속된 배열인지 판정합니다.</summary>
        private static bool IsSequence(Table value)
        {
            // Counts the keys 1, 2, 3, … present without a gap, then compares that count with the
            // total key count. {10, 20, 30} gives 3 == 3 and is a sequence, while {10, 20, x = 1}
            // gives 2 != 3 and is not. An empty table gives 0 == 0, so it counts as a sequence and
            // becomes an empty array.
            var arrayIndex = 0;
            int valueIndex = 1;

            while (value.Get(valueIndex).IsNotNil())
            {
                ++arrayIndex;
                ++valueIndex;
            }

            return arrayIndex == value.Keys.Count();
        }

        /// <summary>DynValue로 변환합니다.</summary>
        public static DynValue ToDynValue(Script script, JsonValue value)
        {
            switch (value.GetKind())
            {
                case JsonValue.JsonType.Null:
                    return DynValue.Nil;
                case JsonValue.JsonType.Boolean:
                    return DynValue.NewBoolean((bool)value);
                case JsonValue.JsonType.Number:
                    return DynValue.NewNumber((double)value);
                case JsonValue.JsonType.String:
                    return DynValue.NewString((string)value);
                case JsonValue.JsonType.Array:
                    {
                        // JSON indices start at 0, so each element is stored at Key + 1, and
                        // element 0 lands at Lua index 1.
                        var result = new Table(script);
                        foreach (var it in value.IndexedElements())
                            result.Set(it.Key + 1, ToDynValue(script, it.Value));
                        return DynValue.NewTable(result);
                    }
                case JsonValue.JsonType.Object:
                    {
                        var result = new Table(script);
                        foreach (var it in value.Properties())
                            result.Set(it.Key, ToDynValue(script, it.Value));
                        return DynValue.NewTable(result);
                    }
                default:
                    return DynValue.Nil;
            }
        }

        /// <summary>DynValue로부터 변환합니다.</summary>
        public static JsonValue FromDynValue(DynValue value)
        {
            switch (value.Type)
            {
                case DataType.Boolean:
                    return new JsonValue(value.Boolean);
                case DataType.Number:
                    return new JsonValue(value.Number);
                case DataType.String:
                    return new JsonValue(value.String);
                case DataType.Table:
                    {
                        if (IsSequence(value.Table))
                        {
                            // Pairs come in no guaranteed order, so they are copied and sorted by
                            // integer key before the array is built.
                            var entries = value.Table.Pairs.ToArray();
                            System.Array.Sort(entries, PairKeyComparer.Instance);

                            return new JsonValue(entries.Select(it => FromDynValue(it.Value)));
                        }
                        else
                        {
                            // Each key is turned into a string with CastToString to become a
                            // property name of the object.
                            return new JsonValue(value.Table.Pairs.ToDictionary(it => it.Key.CastToString(), it => FromDynValue(it.Value)));
                        }
                    }
                case DataType.Tuple:
                    return new JsonValue(value.Tuple.Select(it => FromDynValue(it)));
                default:
                    // Nil, functions and any other type fall through to JsonValue.Empty, so a JSON
                    // null converted to Lua and back comes out as Empty, not Null.
                    return JsonValue.Empty;
            }
        }

        /// <summary>테이블 쌍을 정수 키 순서로 비교합니다.</summary>
        private sealed class PairKeyComparer : IComparer<TablePair>
        {
            /// <summary>공유 인스턴스입니다.</summary>
            public static readonly PairKeyComparer Instance = new PairKeyComparer();

            /// <summary>두 쌍의 키를 비교합니다.</summary>
            public int Compare(TablePair lhs, TablePair rhs)
            {
                return (int)lhs.Key.Number - (int)rhs.Key.Number;
            }
        }
    }
}
