using UnityEngine;

namespace Bradario.PotionMaker.GUI
{
    public sealed class ExplorationBoostingGUI : MonoBehaviour
    {
    }
}
