using System.Collections;
using Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Bradario.PotionMaker.GUI
{
    /// <summary>
    /// The bubble over the character that shows what she says, for a few seconds.
    /// </summary>
    public sealed class SpeechBubbleGUI : MonoBehaviour
    {
        public Text text;
        CoroutineRunner hideRunner;

        [Lifecycle]
        void Awake()
        {
            this.hideRunner = new CoroutineRunner(this);
        }

        public void Show(string line)
        {
            this.text.text = line;
            this.gameObject.SetActive(true);
            // A new line restarts the time the bubble stays.
            this.hideRunner.Start(this.HideLater());
        }

        public void Hide()
        {
            this.gameObject.SetActive(false);
        }

        IEnumerator HideLater()
        {
            yield return new WaitForSeconds(3f);
            this.Hide();
        }
    }
}
