/*
 * Enumeration of twenty-one indices numbered implicitly from zero, with names alternating Slot on
 * even values and Alias on odd values.
 */
using Native;

namespace App.Engine.Events
{
    public enum SlotIndex
    {
        Slot0,
        Alias1,
        Slot2,
        Alias3,
        Slot4,
        Alias5,
        Slot6,
        Alias7,
        Slot8,
        Alias9,
        Slot10,
        Alias11,
        Slot12,
        Alias13,
        Slot14,
        Alias15,
        Slot16,
        Alias17,
        Slot18,
        Alias19,
        Slot20,
    }
}
