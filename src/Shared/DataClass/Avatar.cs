/*
 * Avatar identifiers, avatar owners and the adventure event kinds, numbered 0x00 to 0x0c.
 */
using System;


namespace Shared.DataClass
{
    /// for Random
    public enum AvatarType : int
    {
        Miu = 0x00,
        Sella = 0x01,
        Delphine = 0x02,

        /// <summary>
        /// Equals the number of avatars above it, so it serves as an exclusive upper bound.
        /// </summary>
        AvatarCount = 0x03,
    }

    [JsonSerializable]
    public enum AvatarAdventureEventType
    {
        Idle = 0x00,
        
        Run = 0x01,
        Box = 0x02,
        GetCard = 0x03,
        GetItem = 0x04,
        GetWorn = 0x05,
        GetPiece = 0x06,
        ExpBonus = 0x07,
        Friend = 0x08,
        Branch = 0x09,
        LevelUp = 0x0a,
        Encounter = 0x0b,

        Clear = 0x0c,
    }

    [JsonSerializable]
    public enum AvatarOwnerType
    {
        /// <summary>
        /// Numbered one higher than AvatarType because None takes zero: Miu is 0 there but 1 here.
        /// </summary>
        None = 0x00,
        Miu = 0x01,
        Sella = 0x02,
        Delphine = 0x03,
    }
}
