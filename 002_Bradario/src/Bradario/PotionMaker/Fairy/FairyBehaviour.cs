using UnityEngine;

namespace Bradario.PotionMaker.Fairy
{
    public sealed class FairyBehaviour : MonoBehaviour
    {
    }
}
