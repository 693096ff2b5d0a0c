using System;
using MoonSharp.Interpreter;

namespace Achievements
{
    public sealed partial class UserDataBuilder<T0>
    {
        /// <summary>
        /// A property of any other type: the script sees the value MoonSharp makes of it, and a
        /// script value is converted back to the type on assignment. A null getter or setter adds
        /// no entry for that side.
        /// </summary>
        public UserDataBuilder<T0> AddProperty<TProperty>(string name, Func<T0, TProperty> getter, Action<T0, TProperty> setter)
        {
            if (getter != null)
            {
                getters[name] = t => DynValue.FromObject(null, getter((T0)t));
            }

            if (setter != null)
            {
                setters[name] = (t, v) => setter((T0)t, v.ToObject<TProperty>());
            }

            return this;
        }
    }
}
