/*
 * Builds a gift dialog from an ExplorationResult. Coins, tickets and rubies each get their own
 * text line. Item counts, costumes, fairies and the optional message are joined into one message
 * text. When iconsTransform is assigned, each shown reward also gets an icon prefab, and the icons
 * are laid out side by side in a centered row. A running y offset, lowered by every shown line and
 * then by the message height, gives the dialog height. That height and the icon row width are
 * stored in preferredSize and reported to Unity's layout system through ILayoutElement.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace Bradario.PotionMaker.GUI
{
    using App.Engine.Events;
    using App.Engine.Model;
    using Bindings;
    using Collections;
    using Errors;
    using StringTables;
    using Callbacks;

    public sealed class GiftBoxGUI : DialogBase, ILayoutElement
    {
        /// <summary>
        /// Reward icon prefabs, looked up by asset key in InstantiateReward.
        /// </summary>
        public Galvovia.AssetDictionary rewardPrefabs;

        public Text titleText;

        public RectTransform frameTransform;

        public RectTransform iconsTransform;

        public Text coinText;

        public Text ticketText;

        public Text rubyText;

        public Text messageText;

        public CongratulationGUI congratulation;

        /// <summary>
        /// Written only by ShowGift and read by preferredWidth and preferredHeight, so layout sees
        /// zero size until a gift has been shown.
        /// </summary>
        private Vector2 preferredSize;

        /// <summary>
        /// Lays out every element from the top down, then sizes the frame. The resulting size is
        /// also what the ILayoutElement members report.
        /// </summary>
        public void ShowGift(string title, ExplorationResult gift, string message, bool showCongratulation)
        {
            if (this.titleText != null)
                this.titleText.text = title;

            List<GameObject> instantiatedRewards = new List<GameObject>();

            // With an icon row, the text starts 188 units lower, leaving room for the icons above
            // it. Without one, it starts at the top.
            float y = this.iconsTransform != null ? -188.0f : 0.0f;

            // ShowLine always sets the line's visibility. It returns true only if the line is
            // shown and an icon row exists, so an icon is created only in that case.
            if (this.ShowLine(ref y, gift.Coins > 0, this.coinText, Localizer.Format(StringTable.StringAt1060(), new object[] { BinaryIO.Format(gift.Coins) })))
                InstantiateReward<RewardGUI>(instantiatedRewards, StringTable.GetCachedString558()).SetAmountText(BinaryIO.Format(gift.Coins));

            if (this.ShowLine(ref y, gift.Tickets > 0, this.ticketText, Localizer.Format(StringTable.StringAt1061(), new object[] { gift.Tickets.ToString(StringTable.GetString256()) })))
                InstantiateReward<RewardGUI>(instantiatedRewards, StringTable.GetCachedString559()).SetAmount(gift.Tickets);

            if (this.ShowLine(ref y, gift.Rubies > 0, this.rubyText, Localizer.Format(StringTable.StringAt1062(), new object[] { gift.Rubies.ToString(StringTable.GetString256()) })))
                InstantiateReward<RewardGUI>(instantiatedRewards, StringTable.StringAt1063()).SetAmount(gift.Rubies);

            // Collects every reward that has no dedicated Text field, one line each, for the
            // single messageText.
            StringBuilder sb = new StringBuilder();

            if (this.AppendText(sb, gift.SuccessItems > 0, Localizer.Format(StringTable.StringAt1064(), new object[] { gift.SuccessItems })))
                InstantiateReward<RewardGUI>(instantiatedRewards, StringTable.GetCachedString560()).SetAmount(gift.SuccessItems);

            if (this.AppendText(sb, gift.FailureProtectors > 0, Localizer.Format(StringTable.StringAt1065(), new object[] { gift.FailureProtectors })))
                InstantiateReward<RewardGUI>(instantiatedRewards, StringTable.GetCachedString442()).SetAmount(gift.FailureProtectors);

            if (this.AppendText(sb, gift.SellingItems > 0, Localizer.Format(StringTable.StringAt1066(), new object[] { gift.SellingItems })))
                InstantiateReward<RewardGUI>(instantiatedRewards, StringTable.GetCachedString561()).SetAmount(gift.SellingItems);

            if (this.AppendText(sb, gift.Likes > 0, Localizer.Format(StringTable.StringAt1067(), new object[] { gift.Likes })))
                InstantiateReward<RewardGUI>(instantiatedRewards, StringTable.GetCachedString456()).SetAmount(gift.Likes);

            foreach (CostumeReward costume in gift.Costumes)
            {
                // Costumes and fairies with no asset key are skipped, both in the text and in the
                // icons.
                if (this.AppendText(sb, !string.IsNullOrEmpty(costume.thumbnailKey), costume.GetName()))
                    InstantiateReward<CostumeRewardGUI>(instantiatedRewards, StringTable.StringAt1068()).ShowCostume(costume);
            }

            foreach (FairyData fairy in gift.Fairies)
            {
                if (this.AppendText(sb, !string.IsNullOrEmpty(fairy.AssetKey), fairy.GetName()))
                    InstantiateReward<FairyRewardGUI>(instantiatedRewards, StringTable.GetCachedString562()).SetFairyFromData(fairy);
            }

            if (!string.IsNullOrEmpty(message))
                sb.AppendLine(message);

            // The message goes below the last shown currency line. It is sized to its preferred
            // size, and its height is taken off y so that y ends at the dialog's bottom.
            this.messageText.text = sb.ToString();

            this.messageText.rectTransform.anchoredPosition = new Vector2(0.0f, y);
            this.messageText.rectTransform.sizeDelta = new Vector2(this.messageText.preferredWidth, this.messageText.preferredHeight);
            y -= this.messageText.preferredHeight;

            float x = 0.0f;

            // Without an icon row, no icons were created, so x stays 0 and the width falls back to
            // the 300 minimum.
            if (this.iconsTransform != null)
            {
                const float Margin = 5.0f;

                List<RectTransform> instantiatedRewardTransforms = new List<RectTransform>(instantiatedRewards.Count);

                foreach (GameObject instantiatedReward in instantiatedRewards)
                {
                    RectTransform instantiatedRewardTransform = instantiatedReward.GetComponent<RectTransform>();
                    instantiatedRewardTransform.SetParent(this.iconsTransform, false);

                    // Each icon takes a slot of its own width plus a 5-unit margin on each side,
                    // and x sums these slot widths.
                    x += Margin + instantiatedRewardTransform.sizeDelta.x + Margin;
                    instantiatedRewardTransforms.Add(instantiatedRewardTransform);
                }

                // The row is centered on zero. For icon widths 100 and 60, the slots are 110 and
                // 70 and x is 180. rewardX starts at -90, which puts the icon centers at -35 and
                // 55.
                float rewardX = -x * 0.5f;

                foreach (RectTransform instantiatedRewardTransform in instantiatedRewardTransforms)
                {
                    float slotWidth = Margin + instantiatedRewardTransform.sizeDelta.x + Margin;
                    instantiatedRewardTransform.anchoredPosition = new Vector2(rewardX + slotWidth * 0.5f, 0.0f);
                    // Each later icon moves in front of the earlier ones in sibling order, so the
                    // first icon ends up drawn last, on top.
                    instantiatedRewardTransform.SetAsFirstSibling();
                    rewardX += slotWidth;
                }
            }

            // The width is the icon row plus 80 units, but never less than 300. A 180-wide row
            // gives max(260, 300) = 300. The height is the total distance y fell.
            this.preferredSize = new Vector2(Mathf.Max(x + 80.0f, 300.0f), Mathf.Abs(y));

            if (this.frameTransform != null)
            {
                this.frameTransform.sizeDelta = this.preferredSize;
                this.frameTransform.anchoredPosition = Vector2.zero;
            }

            if (showCongratulation)
                this.congratulation.Play();
        }

        /// <summary>
        /// Places the line at y and moves y down 35 only when shown. A hidden line is deactivated
        /// and leaves y unchanged.
        /// </summary>
        private bool ShowLine(ref float y, bool show, Text text, string value)
        {
            if (show)
            {
                RectTransform lineTransform = text.rectTransform;
                lineTransform.anchoredPosition = new Vector2(lineTransform.anchoredPosition.x, y);
                text.gameObject.SetActive(show);
                text.text = value;
                y -= 35.0f;

                return this.iconsTransform != null;
            }

            text.gameObject.SetActive(show);

            return false;
        }

        /// <summary>
        /// Adds the value as one line when shown. Like ShowLine, it returns true only when there is
        /// an icon row to fill.
        /// </summary>
        private bool AppendText(StringBuilder sb, bool show, string value)
        {
            if (show)
            {
                sb.AppendLine(value);

                return this.iconsTransform != null;
            }

            return false;
        }

        /// <summary>
        /// Clones the prefab registered under assetKey and records the clone so the layout pass in
        /// ShowGift can parent and position it. Returns the clone's T component, which the caller
        /// fills with the amount or item.
        /// </summary>
        private T InstantiateReward<T>(List<GameObject> instantiatedRewards, string assetKey) where T : MonoBehaviour
        {
            GameObject clone = (GameObject)Object.Instantiate(this.rewardPrefabs[assetKey]);
            instantiatedRewards.Add(clone);
            return clone.GetComponent<T>();
        }

        public override void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData)
        {
            this.Close();
        }

        /// <summary>
        /// The size is fixed in ShowGift, so there is nothing to compute in the layout passes.
        /// </summary>
        public void CalculateLayoutInputHorizontal()
        {
        }

        public void CalculateLayoutInputVertical()
        {
        }

        /// <summary>
        /// Zero flexible and minimum sizes plus priority 0 mean only preferredWidth and
        /// preferredHeight have an effect.
        /// </summary>
        public float flexibleWidth
        {
            get
            {
                return 0.0f;
            }
        }

        public float flexibleHeight
        {
            get
            {
                return 0.0f;
            }
        }

        public int layoutPriority
        {
            get
            {
                return 0;
            }
        }

        public float minWidth
        {
            get
            {
                return 0.0f;
            }
        }

        public float minHeight
        {
            get
            {
                return 0.0f;
            }
        }

        public float preferredWidth
        {
            get
            {
                return this.preferredSize.x;
            }
        }

        public float preferredHeight
        {
            get
            {
                return this.preferredSize.y;
            }
        }
    }
}
