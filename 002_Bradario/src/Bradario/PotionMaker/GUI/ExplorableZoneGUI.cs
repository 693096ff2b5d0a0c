using App.Engine.Events;
using App.Engine.Model;
using Bindings;
using Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Bradario.PotionMaker.GUI
{
    /// <summary>
    /// One zone in the list of explorable zones. Clicking it opens the confirmation dialog.
    /// </summary>
    public sealed class ExplorableZoneGUI : MonoBehaviour
    {
        public Text nameText;
        public Button button;

        private SlotState explorationZone;
        private ItemSlot explorer;
        private ExplorationKind explorationKind;

        [Lifecycle]
        private void Awake()
        {
            button.onClick.AddListener(OnClicked);
        }

        public void Setup(SlotState explorationZone, ItemSlot explorer, ExplorationKind explorationKind)
        {
            this.explorationZone = explorationZone;
            this.explorer = explorer;
            this.explorationKind = explorationKind;

            nameText.text = explorationZone.Definition().GetName();
            nameText.color = GetZoneNameColor(explorationZone, explorer);
        }

        /// <summary>
        /// Red when the explorer's level is too low to bring anything back, orange when it lowers
        /// the chances, white otherwise.
        /// </summary>
        public static Color GetZoneNameColor(SlotState explorationZone, ItemSlot explorer)
        {
            switch (Crop.ComputeStage(explorationZone, explorer))
            {
                case Grade.Poor:
                    return Palette.Red;
                case Grade.Fair:
                    return Palette.OrangeColor;
                default:
                    return Color.white;
            }
        }

        private void OnClicked()
        {
            Dialogs.ShowExplorationReady(explorationZone, explorer, explorationKind);
        }
    }
}
