/*
 * Builds the Lua binding registries for UI Graphic and Image components. Image's registry is built
 * with Graphic's registry as its base, and Graphic's with the registry from
 * BehaviourProperties.CreateBinding(); LuaRuntime registers only the Image one.
 */
namespace Bindings
{
    using UnityEngine;
    using UnityEngine.UI;

    using Callbacks;
    using Achievements;
    using StringTables;

    /// <summary>Graphic 데이터를 반환합니다.</summary>
    public static class GraphicBindings
    {
        /// <summary>핸들을 반환합니다.</summary>
        public static BindingRegistry CreateAlphaBinding()
        {
            // The alpha setter copies the color, changes its a channel and assigns the whole color
            // back, because Color is a value type and graphic.color returns a copy; setting 0.5 on
            // (1,0,0,1) gives (1,0,0,0.5).
            return
                new UserDataBuilder<Graphic>(StringTable.GetCachedString647(), BehaviourProperties.CreateBinding())
                .AddProperty(StringTable.GetCachedString625(),
                    (graphic) => graphic.color.a,
                    (graphic, alpha) => { var color = graphic.color; color.a = alpha; graphic.color = color; })
                .AddProperty(StringTable.GetCachedString648(),
                    (graphic) => graphic.color,
                    (graphic, color) => graphic.color = color);
        }
    }

    /// <summary>Image 데이터를 반환합니다.</summary>
    public static class ImageBindings
    {
        /// <summary>핸들을 반환합니다.</summary>
        public static BindingRegistry CreateSpriteBinding()
        {
            // Exposes sprite and fillAmount as read-write properties, plus one action that calls
            // SetNativeSize on the image.
            return
                new UserDataBuilder<Image>(StringTable.GetCachedString633(), GraphicBindings.CreateAlphaBinding())
                .AddProperty<Sprite>(StringTable.GetCachedString649(),
                    (image) => image.sprite,
                    (image, sprite) => image.sprite = sprite)
                .AddProperty(StringTable.GetCachedString650(),
                    (image) => image.fillAmount,
                    (image, amount) => image.fillAmount = amount)
                .AddAction(StringTable.GetCachedString651(), (image) => { image.SetNativeSize(); });
        }
    }
}
