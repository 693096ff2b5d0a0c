/*
 * Bit flags for linked account kinds; Google | Facebook combines to 3.
 */
using Collections;
using System;
using UnityEngine;

namespace Bradario.PotionMaker.Messages
{
    [Flags, EnumType]
    public enum ThirdPartyAccount
    {
        None = 0,
        Google = 1,
        Facebook = 2,
    }
}
