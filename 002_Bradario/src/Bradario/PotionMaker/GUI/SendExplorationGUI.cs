using App.Engine.Events;
using App.Engine.Model;
using Collections;
using Galvovia;
using UnityEngine;
using UnityEngine.UI;

namespace Bradario.PotionMaker.GUI
{
    /// <summary>
    /// A panel of the expedition page for one explorer. Its button opens the zones the explorer
    /// can be sent to.
    /// </summary>
    public sealed class SendExplorationGUI : MonoBehaviour
    {
        public AssetDictionary explorerSprites;
        public Image explorerImage;
        public Button sendButton;

        private ItemSlot explorer;

        [Lifecycle]
        private void Awake()
        {
            sendButton.onClick.AddListener(OnSendButtonClicked);
        }

        public void Show(ItemSlot explorer)
        {
            this.explorer = explorer;
            explorerImage.sprite = explorerSprites[explorer.GetDefinition().GetName()] as Sprite;
        }

        private void OnSendButtonClicked()
        {
            Dialogs.ShowExplorableZones(explorer, ExplorationKind.Normal);
        }
    }
}
