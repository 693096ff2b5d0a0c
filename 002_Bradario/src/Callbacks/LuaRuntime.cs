/*
 * Sets up the MoonSharp environment that game scripts run in. The static constructor registers the
 * binding registries as user-data descriptors and sets MoonSharp's default options once, before
 * LuaRuntime is first used. CreateScript then builds a sandboxed Script with a few global tables
 * that wrap engine and service calls. The InvokeClosure overloads call script functions and turn
 * interpreter errors into nil. ParticleBindings supplies the ParticleSystem registry that is
 * registered here.
 */
namespace Callbacks
{
    using UnityEngine;

    using UnityObject = UnityEngine.Object;

    using Galvovia.GUI;

    using MoonSharp.Interpreter;

    using Bradario.PotionMaker;

    using Collections;
    using Achievements;
    using Bindings;
    using StringTables;

    /// <summary>ParticleSystem 형식의 Lua 바인딩을 제공합니다.</summary>
    public static class ParticleBindings
    {
        /// <summary>ParticleSystem 데이터를 반환합니다.</summary>
        public static BindingRegistry CreatePlaybackBinding()
        {
            // The three state flags and time have no setters, so scripts can only read them; the
            // three actions call Play, Stop and Pause.
            return
                new UserDataBuilder<ParticleSystem>(StringTable.GetCachedString635(), ComponentProperties.CreateBinding())
                .AddProperty(StringTable.GetCachedString613(), (ParticleSystem particle) => particle.isPlaying)
                .AddProperty(StringTable.GetCachedString652(), (ParticleSystem particle) => particle.isStopped)
                .AddProperty(StringTable.GetCachedString653(), (ParticleSystem particle) => particle.isPaused)
                .AddProperty(StringTable.GetCachedString614(), (ParticleSystem particle) => particle.time)
                .AddAction(StringTable.GetCachedString615(), (ParticleSystem particle) => particle.Play())
                .AddAction(StringTable.GetCachedString616(), (ParticleSystem particle) => particle.Stop())
                .AddAction(StringTable.GetCachedString617(), (ParticleSystem particle) => particle.Pause());
        }
    }

    /// <summary>실행 환경을 생성합니다.</summary>
    public static class LuaRuntime
    {
        /// <summary>
        /// Runs once before any member of LuaRuntime is used. The registrations must be done before
        /// a script touches these Unity types, and the DefaultOptions set here are used by Script
        /// instances created afterwards.
        /// </summary>
        static LuaRuntime()
        {
            Register(UserDataFactory.Create());
            Register(ComponentProperties.CreateBinding());
            Register(BehaviourProperties.CreateBinding());
            Register(GameObjectProperties.CreateBinding());
            Register(SpriteSourceBinding.CreateBinding());
            Register(FontBinding.CreateBinding());
            Register(RectTransformBindings.Register());
            Register(ImageBindings.CreateSpriteBinding());
            Register(TextBindings.Register());
            Register(ButtonProperties.CreateBinding());
            Register(SliderBindings.CreateSliderBinding());
            Register(TouchBindings.Register());
            Register(CanvasGroupProperties.CreateBinding());
            // StandardButton and FlatButton get the same button registry under their own types,
            // while the descriptor's Type still reports the registry's value type.
            Register<StandardButton>(ButtonProperties.CreateBinding());
            Register<FlatButton>(ButtonProperties.CreateBinding());
            Register(AudioClipLoader.CreateAudioClipLoader());
            Register(AudioSourceProperties.CreateBinding());
            Register(ParticleBindings.CreatePlaybackBinding());
            Register(LuaAssetLoader.GetLuaAssetLoader());

            // With DebugInput null, no console input is wired up. Script print output goes to
            // Debug.Log through LogDebugOutput, and errors report Lua source locations.
            Script.DefaultOptions.DebugInput = null;
            Script.DefaultOptions.DebugPrint = LogDebugOutput;
            Script.DefaultOptions.UseLuaErrorLocations = true;
        }

        /// <summary>실행 환경을 생성합니다.</summary>
        public static Script CreateScript()
        {
            // HardSandbox loads only a restricted set of core modules. Performance stats are
            // turned off for each new script.
            var result = new Script(CoreModules.Preset_HardSandbox);
            result.PerformanceStats.Enabled = false;

            // One global exposes UnityEngine.Object.Destroy directly. An app table then holds a
            // URL opener, the display name of the current language, the app version and a nested
            // table with the screen width and height, read when the script is created.
            result.Globals[StringTable.GetCachedString654()] = new System.Action<UnityObject>(UnityObject.Destroy);
            var app = new Table(result);
            app[StringTable.GetCachedString655()] = new System.Action<string>(Application.OpenURL);
            app[StringTable.GetCachedString656()] = LanguageExtensions.GetDisplayName(Settings.GetLanguage());
            app[StringTable.GetCachedString657()] = Application.version;
            var appResolution = new Table(result);
            appResolution[StringTable.GetCachedString658()] = Screen.width;
            appResolution[StringTable.GetCachedString659()] = Screen.height;
            app[StringTable.GetCachedString660()] = appResolution;
            result.Globals[StringTable.GetCachedString661()] = app;

            var sound2d = new Table(result);
            // Plays the AudioClip given as the first argument. When the second argument is nil the
            // one-argument Play is used; otherwise its number is cast to float and passed along.
            sound2d.Set(StringTable.GetCachedString615(), DynValue.NewCallback((context, args) =>
            {
                if (args[1].IsNil())
                    Galvovia.Sound2D.Play(args[0].ToObject<AudioClip>());
                else
                    Galvovia.Sound2D.Play(args[0].ToObject<AudioClip>(), (float)args[1].Number);
                return DynValue.Nil;
            }, null));
            result.Globals[StringTable.GetCachedString662()] = sound2d;

            var advertisement = new Table(result);
            advertisement.Set(StringTable.GetCachedString663(), DynValue.NewCallback((context, args) =>
            {
                // Returns false when no AdvertisementSystem is registered, rather than failing.
                return DynValue.NewBoolean(ServiceLocator<AdvertisementSystem>.Instance != null && ServiceLocator<AdvertisementSystem>.Instance.IsAdAvailable());
            }, null));
            advertisement.Set(StringTable.GetCachedString664(), DynValue.NewCallback((context, args) =>
            {
                // The first argument is kept as the completion callback. When the ad finishes, it
                // is called with one of two strings from the string table, one for success and one
                // for failure. With no AdvertisementSystem it is never called, and either way the
                // function returns nil at once.
                var complete = args[0];
                var advertisementSystemMB = ServiceLocator<AdvertisementSystem>.Instance;
                if (advertisementSystemMB != null)
                {
                    advertisementSystemMB.ShowAd((isSucceeded) =>
                    {
                        if (isSucceeded)
                            complete.Function.Call(DynValue.NewString(StringTable.GetString1124()));
                        else
                            complete.Function.Call(DynValue.NewString(StringTable.GetString1125()));
                    });
                }
                return DynValue.Nil;
            }, null));
            result.Globals[StringTable.GetCachedString665()] = advertisement;

            return result;
        }

        /// <summary>폐포를 실행합니다.</summary>
        public static DynValue InvokeClosure(Closure closure)
        {
            // Only InterpreterException is caught, and the result is then nil, so a caller cannot
            // tell a script error from a function that returned nil; other exceptions propagate.
            try
            {
                return closure.Call();
            }
            catch (InterpreterException e)
            {
                LogInterpreterError(e);
                return DynValue.Nil;
            }
        }

        /// <summary>폐포를 실행합니다.</summary>
        public static DynValue InvokeClosure(Closure closure, params DynValue[] args)
        {
            // Same handling, with DynValue arguments passed through unchanged.
            try
            {
                return closure.Call(args);
            }
            catch (InterpreterException e)
            {
                LogInterpreterError(e);
                return DynValue.Nil;
            }
        }

        /// <summary>폐포를 실행합니다.</summary>
        public static DynValue InvokeClosure(Closure closure, params object[] args)
        {
            // Same handling, with plain CLR arguments that MoonSharp converts to Lua values.
            try
            {
                return closure.Call(args);
            }
            catch (InterpreterException e)
            {
                LogInterpreterError(e);
                return DynValue.Nil;
            }
        }

        /// <summary>실행 예외를 처리합니다.</summary>
        public static void LogInterpreterError(InterpreterException exception)
        {
        }

        /// <summary>형식을 등록합니다.</summary>
        private static void Register(BindingRegistry builder)
        {
            // Wraps the registry in a ReflectedDescriptor and registers it under the registry's
            // own value type.
            var descriptor = new ReflectedDescriptor(builder);
            UserData.RegisterType(descriptor.Type, descriptor);
        }

        /// <summary>형식을 등록합니다.</summary>
        private static void Register<TTarget>(BindingRegistry builder)
        {
            // Registers under TTarget instead of the registry's type, which lets one registry
            // serve several component types.
            var descriptor = new ReflectedDescriptor(builder);
            UserData.RegisterType(typeof(TTarget), descriptor);
        }

        /// <summary>로그를 수행합니다.</summary>
        private static void LogDebugOutput(string message)
        {
            Debug.Log(message);
        }
    }
}
