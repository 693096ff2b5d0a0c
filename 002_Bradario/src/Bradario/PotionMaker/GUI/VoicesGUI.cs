/*
 * A dialog with a description, progress text, a fill image, and download and reject buttons. Awake
 * adds the button click listeners after the base dialog's own setup.
 */
using Bindings;
using Collections;
using UnityEngine.UI;

namespace Bradario.PotionMaker.GUI
{
    public sealed class VoicesGUI : DialogBase
    {
        public Text descriptionText;
        public Text progressText;
        public Image progressFillImage;
        public Button downloadButton;
        public Button rejectButton;

        [Lifecycle]
        protected override void Awake()
        {
            base.Awake();
            this.downloadButton.onClick.AddListener(this.DownloadButtonClicked);
            this.rejectButton.onClick.AddListener(this.RejectButtonClicked);
        }

        private void DownloadButtonClicked()
        {
        }

        private void RejectButtonClicked()
        {
        }
    }
}
