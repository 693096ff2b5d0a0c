using App.Engine.Model;
using Bindings;
using StringTables;
using UnityEngine.UI;

namespace Bradario.PotionMaker.GUI
{
    /// <summary>
    /// Tells about a timed offer: its title, its text and how far the player has come.
    /// </summary>
    public class RemoteEventInformationGUI : DialogBase
    {
        public Text titleText;
        public Text bodyText;
        public Text progressText;

        public void Show(TimedOffer offer)
        {
            CityModel city = SessionManager.Instance().State();
            this.titleText.text = string.Join("\n", offer.TitleLines);
            this.bodyText.text = string.Join("\n", offer.BodyLines);
            this.progressText.text = string.Format(StringTable.GetString44(), offer.GetProgress(city), offer.FinalThreshold);
        }
    }
}
