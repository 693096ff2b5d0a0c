/*
 * An empty MonoBehaviour component that declares no fields or methods.
 */
using UnityEngine;

namespace Bradario.PotionMaker
{
    public sealed class MiniGameTestingSystem : MonoBehaviour
    {
    }
}
