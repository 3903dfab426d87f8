/*
 * Account grades (User, Tester, Admin) and AccountFlagType, a [Flags] set whose one-bit values
 * combine: NickNameSet | AvatarDelphine is 0x09.
 */
using System;

namespace Shared.DataClass
{
    public enum AccountGradeType
    {
        User = 0x00,
        Tester = 0x01,
        Admin = 0x02,
    }

    [JsonSerializable]
    [Flags]
    public enum AccountFlagType
    {
        None                  = 0x00000000,
        NickNameSet           = 0x00000001,
        AvatarSella           = 0x00000002,
        AvatarDelphine        = 0x00000008,
        Collection_20150402   = 0x00000004,
    }
}
