/*
 * Speaker positions as bit flags; All is 0xFF, which includes Left, Right and Middle.
 */
using UnityEngine;

namespace Shared.DataClass
{
    [System.Flags]
    public enum SpeakPositionFlag
    {
        None    = 0x00,

        Left    = 0x01,
        Right   = 0x02,
        Middle  = 0x04,

        All     = 0xFF,
    }
}
