/*
 * Speech balloon styles for battle lines: Normal, Bomb and Cloud, numbered 0 to 2.
 */
using UnityEngine;

namespace Shared.DataClass
{
    public enum BattleSpeakTypeEnum
    {
        Normal = 0,
        Bomb = 1,
        Cloud = 2,
    }
}
