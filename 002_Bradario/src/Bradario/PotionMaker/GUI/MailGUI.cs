/*
 * Puts a letter's title and its lines, one per row, into the dialog.
 */
using Bindings;
using UnityEngine.UI;

namespace Bradario.PotionMaker.GUI
{
    /// <summary>
    /// Shows one letter.
    /// </summary>
    public sealed class MailGUI : DialogBase
    {
        public Text titleText;
        public Text bodyText;

        public void Show(RemoteRequests request)
        {
            this.titleText.text = request.Title;
            // Each entry of Lines becomes its own row.
            this.bodyText.text = string.Join("\n", request.Lines);
        }
    }
}
