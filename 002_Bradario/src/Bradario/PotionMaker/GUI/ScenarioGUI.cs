using System;
using Bindings;
using UnityEngine.EventSystems;

namespace Bradario.PotionMaker.GUI
{
    /// <summary>
    /// Plays a story scene; a tap ends it and reports that it finished.
    /// </summary>
    public sealed class ScenarioGUI : DialogBase
    {
        private DefaultKind scenario;
        private Action finished;

        public void Show(DefaultKind scenario, Action finishedCallback)
        {
            this.scenario = scenario;
            this.finished = finishedCallback;
        }

        public override void OnPointerClick(PointerEventData eventData)
        {
            this.Close();
            if (this.finished != null)
            {
                this.finished();
            }
        }
    }
}
