/*
 * Shows help topics as a vertical stack that is re-laid out whenever a topic expands or collapses.
 * Awake collects the child topics and subscribes to their show and hide events. Each event calls
 * RequestLayout, which starts at most one LayoutTopics coroutine at a time. That coroutine waits a
 * frame, stacks the topics by their current heights, and sets the content height to match.
 */
using System;
using System.Collections;
using UnityEngine;

namespace Bradario.PotionMaker.GUI
{
    using Bindings;
    using Collections;

    public sealed class HelpGUI : DialogBase
    {
        public RectTransform contentTransform;

        private HelpTopicGUI[] topics;

        /// <summary>
        /// True from the moment a layout coroutine starts until it finishes. It merges many
        /// toggles, such as all those from CollapseAll, into a single layout pass.
        /// </summary>
        private bool layoutPending;

        [Lifecycle]
        protected override void Awake()
        {
            base.Awake();
            // Only topics found here take part in layout and in ShowTopic.
            this.topics = GetComponentsInChildren<HelpTopicGUI>();
            foreach (HelpTopicGUI helpTopicGUI in this.topics)
            {
                helpTopicGUI.AddShownHandler(this.OnTopicToggled);
                helpTopicGUI.AddHiddenHandler(this.OnTopicToggled);
            }
        }

        [Lifecycle]
        protected override void OnEnable()
        {
            base.OnEnable();

            this.RequestLayout();
        }

        [Lifecycle]
        protected override void OnDisable()
        {
            base.OnDisable();
            // Clearing the flag lets the next OnEnable start a fresh layout. A stale true left by
            // an unfinished run would block every later request.
            this.layoutPending = false;
        }

        public void CollapseAll()
        {
            foreach (HelpTopicGUI helpTopicGUI in this.topics)
            {
                helpTopicGUI.Collapse();
            }
        }

        /// <summary>
        /// Matches title against each topic's GameObject name and expands only the first match. If
        /// no name matches, nothing changes.
        /// </summary>
        public void ShowTopic(string title)
        {
            foreach (HelpTopicGUI helpTopicGUI in this.topics)
            {
                if (helpTopicGUI.name == title)
                {
                    helpTopicGUI.Expand();
                    break;
                }
            }
        }

        private void RequestLayout()
        {
            if (!this.layoutPending)
            {
                this.layoutPending = true;
                base.StartCoroutine(this.LayoutTopics());
            }
        }

        private IEnumerator LayoutTopics()
        {
            // Waits one frame so expand and collapse changes are in place before heights are
            // measured.
            yield return null;

            int y = 0;
            HelpTopicGUI[] array = this.topics;
            // Each topic is placed below the previous one with a 10-unit gap. For heights 45 and
            // 155, the positions are 0 and -55, y ends at -220, and the content becomes 220 tall.
            for (int i = 0; i < array.Length; i++)
            {
                HelpTopicGUI helpTopicGUI = array[i];
                helpTopicGUI.SetVerticalPosition(y);
                y -= helpTopicGUI.GetHeight();
                y -= 10;
            }
            Vector2 sizeDelta = this.contentTransform.sizeDelta;
            sizeDelta.y = Mathf.Abs((float)y);
            this.contentTransform.sizeDelta = sizeDelta;
            this.layoutPending = false;
        }

        private void OnTopicToggled(object sender, EventArgs e)
        {
            this.RequestLayout();
        }
    }
}
