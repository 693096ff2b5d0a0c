/*
 * Builds a script-facing binding for objects of type T0 by filling the inherited getters, setters
 * and constants tables with MoonSharp wrappers. Each Add method converts between CLR values and
 * DynValue and returns the builder, so registrations can be chained. Plain properties become
 * separate getter and setter entries under their name. Functions, actions, and vector or color
 * properties become callbacks in constants that receive the bound object as their first argument.
 */
using System;
using Callbacks;
using MoonSharp.Interpreter;
using UnityEngine;

namespace Achievements
{
    public sealed partial class UserDataBuilder<T0> : BindingRegistry
    {
        /// <summary>
        /// className and typeof(T0) go to BindingRegistry, which ties the registry to this
        /// builder's target type.
        /// </summary>
        public UserDataBuilder(string className) : base(className, typeof(T0))
        {
        }

        /// <summary>
        /// Same as the single-argument form, but parentClass is also handed to the base registry.
        /// </summary>
        public UserDataBuilder(string className, BindingRegistry parentClass) : base(className, typeof(T0), parentClass)
        {
        }

        public UserDataBuilder<T0> AddProperty<TProperty>(string name, Func<T0, TProperty> getter)
            where TProperty : class
        {
            return AddProperty(name, getter, null);
        }

        /// <summary>
        /// Getter-only form: it forwards a null setter, so no setter entry is written for name.
        /// </summary>
        public UserDataBuilder<T0> AddProperty(string name, Func<T0, bool> getter)
        {
            return AddProperty(name, getter, null);
        }

        public UserDataBuilder<T0> AddProperty(string name, Func<T0, bool> getter, Action<T0, bool> setter)
        {
            // A null getter or setter is skipped, which leaves any entry already registered under
            // name in place.
            if (getter != null)
            {
                // The stored getter takes an untyped target and casts it to T0, so reading the
                // property on an object of another type throws InvalidCastException.
                getters[name] = t => DynValue.NewBoolean(getter((T0)t));
            }

            if (setter != null)
            {
                setters[name] = (t, v) => setter((T0)t, v.Boolean);
            }

            return this;
        }

        public UserDataBuilder<T0> AddProperty(string name, Func<T0, int> getter)
        {
            return AddProperty(name, getter, null);
        }

        public UserDataBuilder<T0> AddProperty(string name, Func<T0, int> getter, Action<T0, int> setter)
        {
            if (getter != null)
            {
                getters[name] = t => DynValue.NewNumber(getter((T0)t));
            }

            if (setter != null)
            {
                // Lua numbers are doubles, and this cast truncates toward zero: 2.9 becomes 2 and
                // -2.9 becomes -2.
                setters[name] = (t, v) => setter((T0)t, (int) v.Number);
            }

            return this;
        }

        public UserDataBuilder<T0> AddProperty(string name, Func<T0, float> getter)
        {
            return AddProperty(name, getter, null);
        }

        public UserDataBuilder<T0> AddProperty(string name, Func<T0, float> getter, Action<T0, float> setter)
        {
            if (getter != null)
            {
                getters[name] = t => DynValue.NewNumber(getter((T0)t));
            }

            if (setter != null)
            {
                // Narrowing the double to float can lose precision that the script value had.
                setters[name] = (t, v) => setter((T0)t, (float) v.Number);
            }

            return this;
        }

        public UserDataBuilder<T0> AddProperty(string name, Func<T0, double> getter)
        {
            return AddProperty(name, getter, null);
        }

        public UserDataBuilder<T0> AddProperty(string name, Func<T0, double> getter, Action<T0, double> setter)
        {
            if (getter != null)
            {
                getters[name] = t => DynValue.NewNumber(getter((T0)t));
            }

            if (setter != null)
            {
                // No conversion is needed here because DynValue.Number is already a double.
                setters[name] = (t, v) => setter((T0)t, v.Number);
            }

            return this;
        }

        public UserDataBuilder<T0> AddProperty(string name, Func<T0, string> getter)
        {
            return AddProperty(name, getter, null);
        }

        public UserDataBuilder<T0> AddProperty(string name, Func<T0, string> getter, Action<T0, string> setter)
        {
            if (getter != null)
            {
                getters[name] = t => DynValue.NewString(getter((T0)t));
            }

            if (setter != null)
            {
                setters[name] = (t, v) => setter((T0)t, v.String);
            }

            return this;
        }

        public UserDataBuilder<T0> AddProperty(string name, Func<T0, DynValue> getter)
        {
            return AddProperty(name, getter, null);
        }

        public UserDataBuilder<T0> AddProperty(string name, Func<T0, DynValue> getter, Action<T0, DynValue> setter)
        {
            if (getter != null)
            {
                // DynValue getters and setters pass values through unconverted, so the script sees
                // exactly what the delegate returns.
                getters[name] = t => getter((T0)t);
            }

            if (setter != null)
            {
                setters[name] = (t, v) => setter((T0)t, v);
            }

            return this;
        }

        public UserDataBuilder<T0> AddFunction(string name, Func<T0, CallbackArguments, DynValue> func)
        {
            // args[0] is the object the method was called on, since obj:name(...) in Lua passes it
            // first. The full args, self included, are handed on, so the script's own arguments
            // start at index 1.
            constants[name] = DynValue.NewCallback((context, args) => func(args[0].ToObject<T0>(), args), name);
            return this;
        }

        public UserDataBuilder<T0> AddDynValueFunction(string name, Func<T0, DynValue> func)
        {
            // Only the target is passed to func, and any further script arguments are ignored.
            constants[name] = DynValue.NewCallback((context, args) => func(args[0].ToObject<T0>()), name);
            return this;
        }

        public UserDataBuilder<T0> AddAction(string name, Action<T0, CallbackArguments> func)
        {
            constants[name] = DynValue.NewCallback((context, args) =>
            {
                func(args[0].ToObject<T0>(), args);
                // Returns nil to the script whatever func did.
                return DynValue.Nil;
            }, name);
            return this;
        }

        public UserDataBuilder<T0> AddAction(string name, Action<T0> func)
        {
            constants[name] = DynValue.NewCallback((context, args) =>
            {
                func(args[0].ToObject<T0>());
                return DynValue.Nil;
            }, name);
            return this;
        }

        public UserDataBuilder<T0> AddChainableAction(string name, Action<T0, CallbackArguments> func)
        {
            constants[name] = DynValue.NewCallback((context, args) =>
            {
                func(args[0].ToObject<T0>(), args);
                // Returning the target itself lets scripts chain calls, e.g. obj:a():b().
                return args[0];
            }, name);
            return this;
        }

        public UserDataBuilder<T0> AddChainableAction(string name, Action<T0> func)
        {
            constants[name] = DynValue.NewCallback((context, args) =>
            {
                func(args[0].ToObject<T0>());
                return args[0];
            }, name);
            return this;
        }

        /// <summary>
        /// Vector2, Vector3 and Color properties are stored as callbacks in constants rather than
        /// as getter and setter entries, so scripts use them as methods.
        /// </summary>
        public UserDataBuilder<T0> AddProperty(string name, Func<T0, Vector2> getter, Action<T0, Vector2> setter)
        {
            // If no args passed, get the value, otherwise set the value.
            constants[name] = DynValue.NewCallback((context, args) =>
            {
                // A count of 1 means only the target was passed, so obj:pos() returns x and y as
                // two values. obj:pos(3, 4) gives args [obj, 3, 4], and the vector is read from
                // index 1.
                if (args.Count == 1)
                {
                    return getter(args[0].ToObject<T0>()).ToTuple();
                }

                setter(args[0].ToObject<T0>(), args.ReadVector2(1));
                return DynValue.Nil;
            });

            return this;
        }

        public UserDataBuilder<T0> AddProperty(string name, Func<T0, Vector3> getter, Action<T0, Vector3> setter)
        {
            // If no args passed, get the value, otherwise set the value.
            constants[name] = DynValue.NewCallback((context, args) =>
            {
                // Same get-or-set rule as the Vector2 form; a set call needs three numbers after
                // the target.
                if (args.Count == 1)
                {
                    return getter(args[0].ToObject<T0>()).ToTuple();
                }

                setter(args[0].ToObject<T0>(), args.ReadVector3(1));
                return DynValue.Nil;
            });

            return this;
        }

        public UserDataBuilder<T0> AddProperty(string name, Func<T0, Color> getter, Action<T0, Color> setter)
        {
            // If no args passed, get the value, otherwise set the value.
            constants[name] = DynValue.NewCallback((context, args) =>
            {
                if (args.Count == 1)
                {
                    return getter(args[0].ToObject<T0>()).ToTuple();
                }

                // A set call must supply r, g, b and a after the target, because ReadColor reads
                // four arguments starting at index 1.
                setter(args[0].ToObject<T0>(), args.ReadColor(1));
                return DynValue.Nil;
            });

            return this;
        }

    }
}
