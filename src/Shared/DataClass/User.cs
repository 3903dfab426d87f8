/*
 * Card placement states, and UserState, a [Flags] set of battle conditions with one bit each so
 * that several can hold at once.
 */
using System;

namespace Shared.DataClass
{
    [JsonSerializable]
    public enum UserCardState
    {
        None = 0x00,
        Invalid = 0x01,
        Deck = 0x02,
        Hatch = 0x03,
    }

    [Flags]
    public enum UserState : int
    {
        /// <summary>
        /// The bits run from 0x1 to 0x2000 across fourteen states; for example, Stunned | Silence
        /// is 0x05.
        /// </summary>
        None	            = 0x00000000,
        Stunned				= 0x00000001,
        Taunted				= 0x00000002,
        Silence				= 0x00000004,
        Dodge				= 0x00000008,
        Reflect				= 0x00000010,
        Stability			= 0x00000020,
        DodgeDebuff			= 0x00000040,
        Provoke				= 0x00000080,
        Counter				= 0x00000100,
        Evade				= 0x00000200,
        CounterOne			= 0x00000400,
        ReflectOne			= 0x00000800,
        IgnoreDebuffApply	= 0x00001000,
        DelaySkillApply  	= 0x00002000,
    }
}
