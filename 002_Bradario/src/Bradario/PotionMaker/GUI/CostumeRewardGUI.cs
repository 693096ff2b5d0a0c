/*
 * Shows a costume reward's picture on this object's Image. The sprite comes from the pio set when
 * the character's name matches the cached string and from the tia set otherwise, keyed by the
 * costume's thumbnail key.
 */
using Errors;
using Galvovia;
using StringTables;
using UnityEngine;
using UnityEngine.UI;

namespace Bradario.PotionMaker.GUI
{
    public sealed class CostumeRewardGUI : MonoBehaviour
    {
        public AssetDictionary pioCostumeSprites;
        public AssetDictionary tiaCostumeSprites;

        public void ShowCostume(CostumeReward costume)
        {
            if (costume.GetCharacter().Name == StringTable.GetCachedString428())
            {
                this.SetSprite((Sprite)this.pioCostumeSprites[costume.thumbnailKey]);
            }
            else
            {
                this.SetSprite((Sprite)this.tiaCostumeSprites[costume.thumbnailKey]);
            }
        }

        public void SetSprite(Sprite sprite)
        {
            this.GetComponent<Image>().sprite = sprite;
        }
    }
}
