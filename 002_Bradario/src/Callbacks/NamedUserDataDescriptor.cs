namespace Callbacks
{
    using System;

    using MoonSharp.Interpreter;
    using MoonSharp.Interpreter.Interop;

    /// <summary>이름과 형식만 가진 MoonSharp 사용자 데이터를 기술합니다.</summary>
    public sealed class NamedUserDataDescriptor : IUserDataDescriptor
    {
        /// <summary>형식 이름을 나타냅니다.</summary>
        private readonly string name;

        /// <summary>형식 참조를 저장합니다.</summary>
        private readonly Type type;

        /// <summary>인스턴스를 생성합니다.</summary>
        public NamedUserDataDescriptor(string name, Type type)
        {
            // This descriptor lets a type pass through scripts as an opaque value: every index
            // reads nil, every assignment is refused, and there are no metamethods.
            this.name = name;
            this.type = type;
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
            return DynValue.Nil;
        }

        /// <summary>형식이 호환되면 참이 되는 여부를 판정합니다.</summary>
        public bool IsTypeCompatible(Type targetType, object obj)
        {
            // The check is a plain instance-of test, so subclasses of the target type count as
            // compatible.
            return targetType.IsInstanceOfType(obj);
        }

        /// <summary>메타 인덱싱을 처리합니다.</summary>
        public DynValue MetaIndex(Script script, object obj, string metaname)
        {
            return null;
        }

        /// <summary>값을 설정합니다.</summary>
        public bool SetIndex(Script script, object obj, DynValue index, DynValue value, bool isDirectIndexing)
        {
            return false;
        }
    }
}
