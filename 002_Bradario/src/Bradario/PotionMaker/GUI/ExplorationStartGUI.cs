/*
 * Dialog shown once an exploration has started: Setup hands the exploration's explorer to the
 * client panel, and the confirm button, wired once in Awake, closes the dialog.
 */
using App.Engine.Model;
using Bindings;
using Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Bradario.PotionMaker;

namespace Bradario.PotionMaker.GUI
{
    public class ExplorationStartGUI : DialogBase
    {
        public QuestClientGUI client;
        public Text greetingText;
        public Button confirmButton;

        [Lifecycle]
        protected override void Awake()
        {
            base.Awake();

            confirmButton.onClick.AddListener(Close);
        }

        public void Setup(Crop exploration)
        {
            ItemSlot explorer = exploration.GetExplorer();

            client.SetClient(explorer, null, 0);
        }
    }
}
