/*
 * Builds the Lua binding registry for UI Slider on the base of the registry from
 * BehaviourProperties.CreateBinding(), exposing value, minValue, maxValue, normalizedValue and
 * wholeNumbers as read-write properties.
 */
namespace Callbacks
{
    using UnityEngine.UI;

    using Achievements;
    using Bindings;
    using StringTables;

    /// <summary>
    /// LuaRuntime registers this registry once in its static constructor. Each setter assigns
    /// straight through to the Slider, which applies its own clamping and rounding.
    /// </summary>
    public static class SliderBindings
    {
        /// <summary>Slider 데이터를 반환합니다.</summary>
        public static BindingRegistry CreateSliderBinding()
        {
            return
                new UserDataBuilder<Slider>(StringTable.GetCachedString636(), BehaviourProperties.CreateBinding())
                .AddProperty(StringTable.GetString234(), (Slider slider) => slider.value, (slider, value) => slider.value = value)
                .AddProperty(StringTable.GetCachedString666(), (Slider slider) => slider.minValue, (slider, value) => slider.minValue = value)
                .AddProperty(StringTable.GetCachedString667(), (Slider slider) => slider.maxValue, (slider, value) => slider.maxValue = value)
                .AddProperty(StringTable.GetCachedString668(), (Slider slider) => slider.normalizedValue, (slider, value) => slider.normalizedValue = value)
                .AddProperty(StringTable.GetCachedString669(), (Slider slider) => slider.wholeNumbers, (slider, value) => slider.wholeNumbers = value);
        }
    }
}
