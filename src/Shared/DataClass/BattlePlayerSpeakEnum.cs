using UnityEngine;

namespace Shared.DataClass
{
    // 아이콘 인덱스는 서버에서 오는 숫자임. 유니티에서는 리소스 주소만 붙인다.
    public enum BattlePlayerSpeakEnum
    {
        /// zero not zero
        None            = 0,

        /// Battle speak lines whose Number / 1000 is above User are players' lines, grouped by that value (Heal and on).
        User            = 100,

        /// By Sever. DB Plyaer_Speak.SpeakID
        Heal            = 101,
        /// <summary>
        /// Codes 101 to 106 must match the speak IDs the server sends. The client only maps them to
        /// resource paths.
        /// </summary>
        Cleanse         = 102,
        Empower         = 103,
        Caution         = 104,
        Interrupt       = 105,
        Thanks          = 106,

        /// <summary>
        /// The Ready codes run from 111 to 116, one per ready slot in order.
        /// </summary>
        ReadyOne        = 111,
        ReadyTwo        = 112,
        ReadyThree      = 113,
        ReadyFour       = 114,
        ReadyFive       = 115,
        ReadySix        = 116,
        
        /// <summary>
        /// Start shares the value 101 with Heal. The two compare equal, and converting the number
        /// back to a name can yield either.
        /// </summary>
        Start = 101,
    }
}
