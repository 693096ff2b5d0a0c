using App.Engine.Model;
using Bindings;
using StringTables;
using UnityEngine;
using UnityEngine.UI;

namespace Bradario.PotionMaker.GUI
{
    /// <summary>
    /// The client of a request: portrait, name and, for explorers, level and experience gauge.
    /// </summary>
    public sealed class QuestClientGUI : MonoBehaviour
    {
        public Galvovia.AssetDictionary clientSprites;
        public Image clientImage;
        public Text nameText;
        public GameObject levelObject;
        public Text levelText;
        public Image expGaugeImage;
        public GameObject expObject;
        public Text expText;
        public GameObject levelUpObject;

        /// <summary>
        /// Shows an explorer. previous is the explorer before gainedExperience was added; a higher
        /// level now than then shows the level-up mark. A null previous and 0 show neither.
        /// </summary>
        public void SetClient(ItemSlot client, ItemSlot previous, int gainedExperience)
        {
            var template = client.GetDefinition();
            // The portrait is keyed by the client's name.
            this.clientImage.sprite = (Sprite)this.clientSprites[template.GetName()];
            this.nameText.text = template.GetName();

            // Only explorers have levels; other clients hide the level and the gauge.
            this.levelObject.SetActive(client.HasRecord());
            if (client.HasRecord())
            {
                this.levelText.text = client.GetMaxValue().ToString();
                this.expGaugeImage.fillAmount = client.GetFillRatio();
            }

            this.expObject.SetActive(gainedExperience > 0);
            if (gainedExperience > 0)
            {
                this.expText.text = string.Format(StringTable.GetCachedString585(), gainedExperience.ToString(StringTable.GetString256()));
            }

            this.levelUpObject.SetActive(previous != null && previous.HasRecord() && client.HasRecord() && previous.GetMaxValue() < client.GetMaxValue());
        }

        /// <summary>
        /// Shows the client of a timed offer: its icon and title, with no level.
        /// </summary>
        public void SetClient(TimedOffer offer)
        {
            this.clientImage.sprite = offer.View != null ? (Sprite)offer.View.Payload() : null;
            this.nameText.text = string.Join("\n", offer.TitleLines);
            this.levelObject.SetActive(false);
            this.expObject.SetActive(false);
            this.levelUpObject.SetActive(false);
        }
    }
}
