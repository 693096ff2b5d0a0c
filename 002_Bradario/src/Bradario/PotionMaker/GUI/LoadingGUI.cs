using Bindings;
using UnityEngine.UI;

namespace Bradario.PotionMaker.GUI
{
    /// <summary>
    /// A progress bar shown while something loads.
    /// </summary>
    public sealed class LoadingGUI : DialogBase
    {
        public Slider progressSlider;

        public void SetProgress(float progress)
        {
            this.progressSlider.value = progress;
        }
    }
}
