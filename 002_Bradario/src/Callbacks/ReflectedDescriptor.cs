/*
 * Adapts a BindingRegistry to MoonSharp's IUserDataDescriptor so Lua code can read and write
 * members of registered CLR objects. The constructor copies the registry's name and type and
 * copies its getter, setter and constant maps into new dictionaries. Index and SetIndex then look
 * up the member name in those copies.
 */
namespace Callbacks
{
    using System;
    using System.Collections.Generic;

    using MoonSharp.Interpreter;
    using MoonSharp.Interpreter.Interop;

    /// <summary>등록된 접근자로 MoonSharp 사용자 데이터를 기술합니다.</summary>
    public sealed class ReflectedDescriptor : IUserDataDescriptor
    {
        /// <summary>형식 이름을 나타냅니다.</summary>
        private readonly string name;

        /// <summary>형식 참조를 저장합니다.</summary>
        private readonly Type type;

        /// <summary>형식에 등록된 읽기 함수 참조를 저장합니다.</summary>
        private readonly Dictionary<string, BindingRegistry.ScriptGetter> getters;

        /// <summary>형식에 등록된 쓰기 함수 참조를 저장합니다.</summary>
        private readonly Dictionary<string, BindingRegistry.ScriptSetter> setters;

        /// <summary>형식에 등록된 상수를 저장합니다.</summary>
        private readonly Dictionary<string, DynValue> constants;

        /// <summary>인스턴스를 생성합니다.</summary>
        public ReflectedDescriptor(BindingRegistry builder)
        {
            name = builder.GetName();
            type = builder.GetValueType();
            getters = new Dictionary<string, BindingRegistry.ScriptGetter>(builder.GetGetterMap());
            setters = new Dictionary<string, BindingRegistry.ScriptSetter>(builder.GetSetterMap());
            constants = new Dictionary<string, DynValue>(builder.GetConstantMap());
        }

        /// <summary>형식 이름을 반환합니다.</summary>
        public string Name { get { return name; } }

        /// <summary>형식 참조를 반환합니다.</summary>
        public Type Type { get { return type; } }

        /// <summary>개체를 문자열로 변환합니다.</summary>
        public string AsString(object obj)
        {
            return obj?.ToString();
        }

        /// <summary>인덱싱을 처리합니다.</summary>
        public DynValue Index(Script script, object obj, DynValue index, bool isDirectIndexing)
        {
            // Getters are tried before constants, so a getter hides a constant with the same name.
            // An unknown name yields nil rather than an error.
            var key = index.String;
            BindingRegistry.ScriptGetter getFunction;
            if (getters.TryGetValue(key, out getFunction))
                return getFunction(obj);
            else
            {
                DynValue constant;
                if (constants.TryGetValue(key, out constant))
                    return constant;
                return DynValue.Nil;
            }
        }

        /// <summary>형식이 호환되면 참이 되는 여부를 판정합니다.</summary>
        public bool IsTypeCompatible(Type targetType, object obj)
        {
            // Compatibility is a plain instance-of check against the requested type.
            return targetType.IsInstanceOfType(obj);
        }

        /// <summary>메타 인덱싱을 처리합니다.</summary>
        public DynValue MetaIndex(Script script, object obj, string metaname)
        {
            // Returning null means no metamethods are provided for these objects.
            return null;
        }

        /// <summary>값을 설정합니다.</summary>
        public bool SetIndex(Script script, object obj, DynValue index, DynValue value, bool isDirectIndexing)
        {
            BindingRegistry.ScriptSetter setFunction;
            // Returns false when no setter is registered under the name, telling MoonSharp the
            // assignment was not handled. Getter-only members and constants therefore cannot be
            // assigned.
            if (setters.TryGetValue(index.String, out setFunction))
            {
                setFunction(obj, value);
                return true;
            }
            else
                return false;
        }
    }
}
