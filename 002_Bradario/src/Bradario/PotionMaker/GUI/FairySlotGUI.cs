using Galvovia;
using App.Engine.Model;
using Bindings;
using Errors;
using StringTables;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Bradario.PotionMaker.GUI
{
    /// <summary>
    /// 페어리의 보유 상황을 표시합니다.
    /// </summary>
    public sealed class FairySlotGUI : MonoBehaviour, IPointerClickHandler
    {
        /// <summary>
        /// Fairy 아이콘 애셋 사전.
        /// </summary>
        public AssetDictionary icons;

        /// <summary>
        /// Fairy 보유 여부를 표기하는 아이콘 컴포넌트.
        /// </summary>
        public Image iconImage;

        /// <summary>
        /// Fairy의 등급을 표기하는 대문자 한 개로 구성된 기호.
        /// </summary>
        public Text rarityText;

        /// <summary>
        /// Fairy의 현재 레벨 문구.
        /// </summary>
        public Text levelText;

        /// <summary>
        /// 페어리.
        /// </summary>
        private FairyData fairy;

        /// <summary>
        /// 페어리 아이템.
        /// </summary>
        private StockSlot fairyItem;

        /// <summary>
        /// 페어리.
        /// </summary>
        public FairyData Fairy
        {
            get { return fairy; }
            private set { fairy = value; }
        }

        /// <summary>
        /// 페어리 아이템.
        /// </summary>
        public StockSlot OwnedFairy
        {
            get { return fairyItem; }
            private set { fairyItem = value; }
        }

        /// <summary>
        /// Fairy로 슬롯을 설정합니다.
        /// </summary>
        public void SetFairy(FairyData fairy)
        {
            // A null item shows the slot as not owned.
            Display(fairy, null);
        }

        /// <summary>
        /// Fairy와 보유 페어리로 슬롯을 설정합니다.
        /// </summary>
        public void Display(FairyData fairy, StockSlot fairyItem)
        {
            Fairy = fairy;
            OwnedFairy = fairyItem;
            iconImage.sprite = (Sprite) icons[fairy.AssetKey];
            iconImage.SetNativeSize();
            // rarityText and levelText are optional, so prefabs without them still display.
            if (rarityText != null)
            {
                rarityText.text = GetRarityText(fairy.Rarity);
                rarityText.color = GetRarityColor(fairy.Rarity);
            }
            if (fairyItem != null)
            {
                // An owned fairy gets a full-color icon and the level from GetLevel.
                iconImage.color = Color.white;
                if (levelText != null)
                {
                    levelText.gameObject.SetActive(true);
                    levelText.text = string.Format(StringTable.GetCachedString567(), fairyItem.GetLevel());
                }
            }
            else
            {
                // An unowned fairy gets a dark gray icon and no level text.
                iconImage.color = Palette.DarkGrayColor;
                if (levelText != null)
                {
                    levelText.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// [포인터] 이 객체가 클릭됨.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData)
        {
            // Opens the book without the congratulation animation and with levelUp 0, so only
            // static values are shown.
            Dialogs.ShowFairyBook(Fairy, false, 0);
        }

        /// <summary>
        /// 페어리 등급의 문자열을 반환합니다.
        /// </summary>
        private static string GetRarityText(int rarity)
        {
            // Rarities 1–5 each have their own label, and any other value falls through to a
            // default.
            switch (rarity)
            {
                case 1:
                    return StringTable.GetCachedString568();
                case 2:
                    return StringTable.GetCachedString569();
                case 3:
                    return StringTable.GetCachedString570();
                case 4:
                    return StringTable.GetCachedString571();
                case 5:
                    return StringTable.GetCachedString572();
            }
            return StringTable.GetCachedString573();
        }

        /// <summary>
        /// 페어리 등급의 글자 색깔을 반환합니다.
        /// </summary>
        private static Color GetRarityColor(int rarity)
        {
            // Uses the same range as GetRarityText. Values outside 1–5 show yellow.
            switch (rarity)
            {
                case 1:
                    return Color.white;
                case 2:
                    return new Color(0.118f, 1f, 0f);
                case 3:
                    return Color.blue;
                case 4:
                    return new Color(0.639f, 0.208f, 0.933f);
                case 5:
                    return new Color(1f, 0.5f, 0f);
            }
            return Color.yellow;
        }
    }
}
