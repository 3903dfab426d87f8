/*
 * New-user cheat result codes plus Type, where DayPass is zero and Reset is one.
 */
using System;

namespace Shared.CheatNewUser
{
    [JsonSerializable]
    public enum ErrorCode
    {
        None
    }

    public enum Type
    {
        DayPass,
        Reset
    }
}
