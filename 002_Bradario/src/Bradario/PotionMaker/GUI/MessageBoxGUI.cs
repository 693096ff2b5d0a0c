using System;
using Bindings;
using Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Bradario.PotionMaker.GUI
{
    /// <summary>
    /// A message with one or two buttons. A button closes the box and reports its index: 0 for
    /// the first, 1 for the second. Each button's arrow points the way its Direction says.
    /// </summary>
    public sealed class MessageBoxGUI : DialogBase
    {
        public Text headerText;
        public Text messageText;
        public Button firstButton;
        public Text firstButtonText;
        public RectTransform firstButtonArrow;
        public Button secondButton;
        public Text secondButtonText;
        public RectTransform secondButtonArrow;

        private Action<int> closed;

        [Lifecycle]
        protected override void Awake()
        {
            base.Awake();
            this.firstButton.onClick.AddListener(() => this.Choose(0));
            this.secondButton.onClick.AddListener(() => this.Choose(1));
        }

        /// <summary>
        /// A null second label shows only the first button.
        /// </summary>
        public void Show(string header, string message, string firstLabel, Direction firstDirection, string secondLabel, Direction secondDirection, Action<int> callback)
        {
            this.headerText.text = header;
            this.messageText.text = message;
            this.firstButtonText.text = firstLabel;
            this.firstButtonArrow.localRotation = ArrowRotation(firstDirection);
            this.secondButton.gameObject.SetActive(secondLabel != null);
            this.secondButtonText.text = secondLabel;
            this.secondButtonArrow.localRotation = ArrowRotation(secondDirection);
            this.closed = callback;
        }

        private static Quaternion ArrowRotation(Direction direction)
        {
            switch (direction)
            {
            case Direction.Down:
                return Quaternion.Euler(0f, 0f, 180f);
            case Direction.Left:
                return Quaternion.Euler(0f, 0f, 90f);
            case Direction.Right:
                return Quaternion.Euler(0f, 0f, -90f);
            default:
                return Quaternion.identity;
            }
        }

        private void Choose(int index)
        {
            this.Close();
            if (this.closed != null)
            {
                this.closed(index);
            }
        }
    }
}
