using Galvovia;
using Collections;
using Errors;
using UnityEngine;
using UnityEngine.UI;

namespace Bradario.PotionMaker.GUI
{
    /// <summary>
    /// 페어리 보상으로 출현한 페어리를 표시합니다.
    /// 페어리 오브젝트에 붙입니다.
    /// </summary>
    public sealed class FairyRewardGUI : MonoBehaviour
    {
        /// <summary>
        /// 페어리 프리팹의 스프라이트 사전.
        /// </summary>
        public AssetDictionary fairySprites;

        /// <summary>
        /// 물음표 Transform.
        /// </summary>
        public RectTransform questionMarkTransform;

        /// <summary>
        /// 페어리를 표시합니다.
        /// </summary>
        public void SetFairyFromData(FairyData fairy)
        {
            SetSprite((Sprite) fairySprites[fairy.AssetKey]);
        }

        /// <summary>
        /// 페어리 그림을 표시합니다.
        /// </summary>
        public void SetSprite(Sprite sprite)
        {
            Image image = GetComponent<Image>();
            image.sprite = sprite;
            // The native size is set first, because the sizeDelta read below must match the new
            // sprite.
            image.SetNativeSize();
            if (questionMarkTransform == null) return;

            Vector2 spriteSize = transform.GetComponent<RectTransform>().sizeDelta;

            Vector2 boxPivot = EffectUtility.GetPivot(sprite);
            // Pivot fractions are multiplied by the sprite size. A pivot of (0.5, 1) on an 80×120
            // sprite gives (40, 120).
            questionMarkTransform.anchoredPosition = new Vector2(boxPivot.x * spriteSize.x, boxPivot.y * spriteSize.y);
        }
    }
}
