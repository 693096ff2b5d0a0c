/*
 * Writes a reward amount into a text field, with an optional sign prefix. All three SetAmount
 * overloads share one rule. A positive amount gets the plus prefix only if plusVisible is set, and
 * a negative amount gets the minus prefix only if minusVisible is set. The absolute value always
 * follows. The int and long overloads format with the string-table number format, and the
 * CoinAmount overload uses the abbreviated coin form. SetAmountText bypasses this and writes
 * preformatted text.
 */
using App.Engine.Events;
using Collections;
using StringTables;
using UnityEngine;

namespace Bradario.PotionMaker.GUI
{
    public sealed class RewardGUI : MonoBehaviour
    {
        public UnityEngine.UI.Text amountText;
        public bool plusVisible;
        public bool minusVisible;

        public void SetAmountText(string text)
        {
            this.amountText.text = text;
        }

        public void SetAmount(int amount)
        {
            string prefixString = string.Empty;

            // Zero never gets a prefix. With minusVisible false, an amount of -5 shows only its
            // magnitude, 5, with no sign.
            if (amount > 0 && this.plusVisible)
            {
                prefixString = StringTable.GetCachedString574();
            }
            else if (amount < 0 && this.minusVisible)
            {
                prefixString = StringTable.GetString236();
            }

            this.amountText.text = prefixString + Mathf.Abs(amount).ToString(StringTable.GetString256());
        }

        public void SetAmount(long amount)
        {
            string prefixString = string.Empty;

            if (amount > 0L && this.plusVisible)
            {
                prefixString = StringTable.GetCachedString574();
            }
            else if (amount < 0 && this.minusVisible)
            {
                prefixString = StringTable.GetString236();
            }

            // Same rule as the int overload, using System.Math.Abs for the 64-bit value.
            this.amountText.text = prefixString + System.Math.Abs(amount).ToString(StringTable.GetString256());
        }

        public void SetAmount(CoinAmount amount)
        {
            string prefixString = string.Empty;

            if (amount > 0L && this.plusVisible)
            {
                prefixString = StringTable.GetCachedString574();
            }
            else if (amount < 0 && this.minusVisible)
            {
                prefixString = StringTable.GetString236();
            }

            // The magnitude is abbreviated by CoinFormatter, as elsewhere for coin amounts.
            this.amountText.text = prefixString +  CoinFormatter.ToAbbrString(CoinAmount.Abs(amount));
        }
    }
}
