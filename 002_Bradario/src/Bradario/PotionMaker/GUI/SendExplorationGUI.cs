using UnityEngine;

namespace Bradario.PotionMaker.GUI
{
    public sealed class SendExplorationGUI : MonoBehaviour
    {
    }
}
