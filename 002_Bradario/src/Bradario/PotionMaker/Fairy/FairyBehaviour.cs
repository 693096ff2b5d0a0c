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
        public void SetPosition(Vector2 position)
        {
            this.GetComponent<RectTransform>().anchoredPosition = position;
        }

        public void SetSlot(StockSlot slot)
        {
            this.slot = slot;
        }

        public StockSlot GetSlot()
        {
            return this.slot;
        }

        /// <summary>
        /// Plays the fairy's animation steps, which rest disabled on the prefab.
        /// </summary>
        public void PlayAnimations()
        {
            foreach (AnimationBase step in this.GetComponentsInChildren<AnimationBase>(true))
            {
                step.enabled = true;
            }
        }

        /// <summary>
        /// Takes the fairy out of the world.
        /// </summary>
        public void Remove()
        {
            Destroy(this.gameObject);
        }
    }
}
