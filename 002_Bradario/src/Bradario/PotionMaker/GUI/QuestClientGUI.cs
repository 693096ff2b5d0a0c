using UnityEngine;

namespace Bradario.PotionMaker.GUI
{
    public sealed class QuestClientGUI : MonoBehaviour
    {
    }
}
