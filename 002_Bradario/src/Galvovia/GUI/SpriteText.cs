using UnityEngine.UI;

namespace Galvovia.GUI
{
    /// <summary>
    /// A text drawn with sprites, one per character.
    /// </summary>
    public class SpriteText : Text
    {
        public void SetText(string value)
        {
            this.text = value;
        }
    }
}
