/*
 * Declares a dialog type that adds nothing to DialogBase.
 */
using Bindings;

namespace Bradario.PotionMaker.GUI
{
    public sealed class UpgradesGUI : DialogBase
    {
    }
}
