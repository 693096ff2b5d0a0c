using App.Engine.Model;
using Bindings;
using StringTables;
using UnityEngine;
using UnityEngine.UI;

namespace Bradario.PotionMaker.GUI
{
    /// <summary>
    /// Tells about a timed offer: its title, its text and how far the player has come. An offer
    /// whose bundle holds a mini game gets the play button, which starts it.
    /// </summary>
    public class RemoteEventInformationGUI : DialogBase
    {
        public Text titleText;
        public Text bodyText;
        public Text progressText;
        public Button playButton;

        public void Show(TimedOffer offer)
        {
            CityModel city = SessionManager.Instance().State();
            this.titleText.text = string.Join("\n", offer.TitleLines);
            this.bodyText.text = string.Join("\n", offer.BodyLines);
            this.progressText.text = string.Format(StringTable.GetString44(), offer.GetProgress(city), offer.FinalThreshold);
            GameObject miniGame = null;
            foreach (GameObject prefab in ((AssetBundle)offer.Bundle).LoadAllAssets<GameObject>())
            {
                if (prefab.GetComponent<MiniGameMachine>() != null)
                {
                    miniGame = prefab;
                }
            }
            this.playButton.gameObject.SetActive(miniGame != null);
            if (miniGame != null)
            {
                this.playButton.onClick.AddListener(() => this.Play(miniGame, offer));
            }
        }

        /// <summary>
        /// The mini game runs on the canvas beside the screens.
        /// </summary>
        private void Play(GameObject prefab, TimedOffer offer)
        {
            GameObject game = Instantiate(prefab, this.transform.parent, false);
            game.name = prefab.name;
            game.GetComponent<MiniGameMachine>().Begin(offer);
        }
    }
}
