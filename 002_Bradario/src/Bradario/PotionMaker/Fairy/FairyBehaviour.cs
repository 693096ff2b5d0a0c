using App.Engine.Model;
using UnityEngine;

namespace Bradario.PotionMaker.Fairy
{
    /// <summary>
    /// A fairy in the world, standing for one stock slot.
    /// </summary>
    public sealed class FairyBehaviour : MonoBehaviour
    {
        StockSlot slot;

        /// <summary>
        /// Places the fairy at a position of the world's fairy layer.
        /// </summary>
        public void A(Vector2 position)
        {
            this.GetComponent<RectTransform>().anchoredPosition = position;
        }

        public void a(StockSlot slot)
        {
            this.slot = slot;
        }

        public StockSlot A()
        {
            return this.slot;
        }

        /// <summary>
        /// Plays the fairy's animation steps, which rest disabled on the prefab.
        /// </summary>
        public void b()
        {
            foreach (AnimationBase step in this.GetComponentsInChildren<AnimationBase>(true))
            {
                step.enabled = true;
            }
        }

        /// <summary>
        /// Takes the fairy out of the world.
        /// </summary>
        public void C()
        {
            Destroy(this.gameObject);
        }
    }
}
