using System;

namespace Shared.BaseSocketItem
{
    /// <summary>
    /// Shared error keys sent between client and server. Each member's number is what travels in a
    /// message, so existing values must never be renumbered or reused; append new keys after the
    /// last one.
    /// </summary>
    [JsonSerializable]
    public enum ErrorMessageKey
    {
        /// <summary>
        /// Zero means no error, so a field never set deserializes as success.
        /// </summary>
        NONE = 0,
        UNKNOWN = 1,  //		예기치 못한 에러입니다. //
        FAIL = 2, //		요청에 실패하였습니다. //
        /// <summary>
        /// The message takes one argument, {0}, which carries the exception text.
        /// </summary>
        EXCEPTION = 3,   //		{0} 1 = Exception 메세지 //
        SERVICE_LOCKED = 4, //	서비스 이용이 제한됩니다. //
        /// <summary>
        /// {0} is the maintenance length in minutes.
        /// </summary>
        SERVER_DOWN = 5, // 	현재 서버 점검 기간입니다. (현재 {0} 분 동안 서버 점검이 진행될 예정입니다. (1) 
        ACCOUNT_NOT_FOUND = 6,   //		계정 정보가 없습니다. //
        PARAMETER_NOT_ENOUGH = 7, //	파라매터 부족 //
        SESSION_EXPIRED = 8, //	접속이 종료되었습니다. 로그인 화면으로 돌아갑니다. //
        PARSING = 9, //		메시지 파싱에 실패 하였습니다. //
        NETWORK_UNABLE = 10, // 	네트워크 문제로 서버와 접속이 불가능합니다. 네트워크 설정을 확인 해 주세요. //
        NETWORK_UNABLE_RESET = 11, //	네트워크 문제로 서버와 접속이 불가능 합니다. // 
        CONTENT_STOP = 12, // 	서비스와 관련된 경고 문구 입니다. //
        ACCOUNT_REFRESH = 13, //	계정 정보가 변경 되었습니다. 동기화 후 다시 시도 해 주세요. //
        ACCOUNT_AVATAR_INVALID = 14, //	선택하신 파트너는 현재 사용할 수 없습니다. 다른 파트너를 선택해 주세요. //
        ACCOUNT_DECK_INVALID = 15, //	현재 다른 계정에서 덱 편성이 변경 되었습니다. 뒤로가기를 선택하시면, 선택 덱 편성을 동기화 시켜 드립니다. (CBT 기간의 덱 정보는 초기화 합니다.) //
        /// <summary>
        /// {0} is the maximum number of cards an account may hold.
        /// </summary>
        ACCOUNT_CARD_MAX = 16, // 	카드는 {0} 장까지만 보유할 수 있습니다. //
        ACCOUNT_BAN = 17, //		이용 제한 회원입니다. //
        ACCOUNT_DELETE = 18, //		이미 삭제된 계정입니다. //
        LOGIN_FAIL = 19, //		로그인에 실패했습니다. //
        LOGIN_INVALID_ID = 20, //	로그인 정보가 올바르지 않습니다. //
        /// <summary>
        /// This uses the same text as LOGIN_INVALID_ID, so the client cannot tell a wrong password
        /// from a wrong id.
        /// </summary>
        LOGIN_INVALID_PASSWORD = 21, //	로그인 정보가 올바르지 않습니다. //
        /// <summary>
        /// Takes two arguments: {0} is the account id and {1} is the delete date.
        /// </summary>
        LOGIN_DELETED_ACCOUNT = 22, //	이미 삭제된 계정입니다. Id : {0}, DeleteDate: {1} //
        LOGIN_BATTLE_ENTER_FAIL = 23, //	배틀 입장 시도 실패. //
        NORTATOR_SESSION_TICKET_FAILED = 24, //	세션티켓을 요청하는데 실패하였습니다.
        NORTATOR_ITEM_FAILED = 25, //		아이템차감을 실패였습니다.
        NORTATOR_INVALID_ORDER = 26, //	유효하지 않은 ORDER가 요청되었습니다.
        NICKNAME_FAILED = 27, //		닉네임 변경 요청 실패 했습니다.
        NICKNAME_ALREADY = 28, //	중복된 닉네임입니다. //
        NICKNAME_INVALID = 29, //	유효 하지 않은 닉네임입니다. //
        NICKNAME_FRIEND_NOT_FOUND = 30, //	해당 닉네임을 가진 친구가 없습니다. //
        AREAENTER_ERROR_DATA = 31, //	잘못된 데이터입니다. //
        AREAENTER_NOT_ENOUGH_SP = 32, //	SP 가 부족합니다. //
        /// <summary>
        /// {0} is the minimum level needed to enter.
        /// </summary>
        AREAENTER_LEVEL_LIMIT = 33, //	레벨이 부족합니다. {0} 레벨 이상 가능합니다. (1) 레벨 넘버.
        AREAENTER_ZONE_NONACTIVE = 34, //	아직 개방되지 않은 지역입니다. //
        AREAENTER_ZONE_TRIGGER_END = 35, //	이미 발생하였던 트리거 입니다. //
        AREAENTER_PREV_MIDDLEZONE_NOT_CLEARED = 36, //	이전 단계의 모든 지역을 클리어하셔야 합니다. //
        AREAENTER_NO_DAILY_COUNT = 37, //	하루에 정해진 횟수만큼 입장 가능합니다. //
        /// <summary>
        /// {0} is the cash cost to reset the daily entry count.
        /// </summary>
        AREAENTER_DAILY_COUNT_RESET_CASH = 38, //	하루에 정해진 횟수만큼 입장 가능합니다. {0} 개의 캐쉬를 사용해서 횟수를 초기화할 수 있습니다. (1) 캐쉬 수
        ADV_ERROR_DATA = 39, //		잘못된 데이터입니다. //
        ADV_COMPLETED = 40, //		이미 클리어하였던 구간입니다. //
        ADV_ZONE_NONACTIVE = 41, //	계약 지역이 비활성화되어 사용할 수 없습니다. //
        ADV_BRANCH_NOT_ENOUGH_SP = 42, //	SP 가 부족합니다. //
        BATTLE_ATTACK_FAILED = 43, //	공격 실패 //
        BATTLE_ATTACK_ENDED = 44, //	이미 종료된 배틀입니다. //
        BATTLE_ATTACK_USER_NOT_EXIST = 45, //	존재하지 않는 유저입니다. //
        BATTLE_ATTACK_USER_DEFEATED = 46, //	공격 불가 상태입니다. //
        BATTLE_ATTACK_CARD_NOT_EXIST = 47, //	존재하지 않는 카드입니다. //
        BATTLE_REVIVE_FAILED = 48, //		부활 실패 //
        BATTLE_REVIVE_USER_NOT_EXIST = 49, //	존재하지 않는 유저입니다. //
        BATTLE_REVIVE_USER_NOT_DEFEATED = 50, //	불가 상태가 아닙니다. //
        BATTLE_REVIVE_NOT_ENOUGH_CASH = 51, //	캐시가 부족합니다. //
        BATTLE_REVIVE_COUNT_EXCEED = 52, //	부활 횟수를 초과했습니다. //
        BATTLE_REVIVE_DISABLED = 53, //	대전 중에는 배틀을 떠날 수 없습니다. //
        BATTLE_START_FAILED = 54, //	대전 시작에 실패했습니다. //
        BATTLE_START_ENDED = 55, //	이미 종료된 대전입니다. //
        BATTLE_ELITE_WAIT_ENDED = 56, //	이미 전장 대기 기한이 종료되었습니다. //
        BATTLE_START_ALREADY = 57, //	이미 대전이 시작되었습니다. //
        BATTLE_START_SUMMON_NOT_VALID = 58, //	소환할 수 없는 몬스터가 포함되어 있습니다. //
        BATTLE_START_ITEM_NOT_VALID = 59, //	사용할 수 없는 아이템이 포함되어 있습니다. //
        /// <summary>
        /// This key has no message text, unlike its neighbours.
        /// </summary>
        BATTLE_START_LEVEL_NOT_VALID = 60,
        BATTLE_START_DECK_NOT_VALID = 61, //	정예로 입장하기 위한 조건을 충족하지 못하였습니다. //
        BATTLE_START_CHANGE_OPEN_STATE_OFF = 62, //	해당 지역은 (보스,전장)를 개방할 수 없습니다. //
        BATTLE_JOIN_FAILED = 63, //		대전에 참가할 수 없습니다. //
        BATTLE_JOIN_FULL = 64, //		대전에 참가할 수 없습니다. //
        BATTLE_JOIN_CLASS_FULL = 65, //	전장 입장 조건이 만족되지 못하였습니다. //
        BATTLE_JOIN_NON_EXIST = 66, //	존재하지 않는 대전입니다. //
        BATTLE_JOIN_ALREADY = 67, //	이미 대전에 참가하고 있습니다. //
        BATTLE_JOIN_LEVEL_LIMIT = 68, //	레벨이 부족합니다. //
        /// <summary>
        /// The text uses {0} twice, so both places show the same value.
        /// </summary>
        BATTLE_JOIN_POWER_LOW = 69, //	입장 하려면 나(:{0}) 보다 높은 전투력이(:{0}) 필요 합니다. //
        BATTLE_JOIN_POWER_LOW_ELITE = 70, //	내 전투력이 낮습니다. {0} 이상 되어야 참가할 수 있습니다. (1) 전투력 수치
        BATTLE_JOIN_BLOCK_TIME = 71, //	무료 입장은 {0}동안 가능합니다. 잠시만 기다려 주세요. (1) 시간 값.
        BATTLE_SUMMON_FAILED = 72, //	몬스터를 소환 할 수 없습니다. //
        BATTLE_SUMMON_NOT_ENOUGH_POINT = 73, //	SP 가 부족합니다. //
        BATTLE_SUMMON_ALREADY = 74, //	동일한 타입의 몬스터를 이미 소환하셨습니다. //
        BATTLE_SUMMON_NONE = 75, //	아무 몬스터도 조우하지 않았습니다. //
        BATTLE_STATE_FAILED = 76, //		상태 정보 가져오기가 실패하였습니다. //
        BATTLE_INFO_FAILED = 77, //		정보를 가져오지 못하였습니다. //
        RAIDLIST_COOL_TIME = 78, //		월드 보스는 {0} 초 동안 가능합니다. 잠시만 기다려 주세요. (1) 시간 값.
        RAIDLIST_CACHE_ERROR = 79, //	에러 입니다. {0} 초 후에 다시 시도해 주세요. (1) 시간 값.
        PVP_REWARD_FAILED = 80, //		보상 받기에 실패하였습니다. //
        PVP_START_FAILED = 81, //		대전 시작에 실패하였습니다. //
        REWARD_CHECK_FAILED = 82, //		확인 실패 //
        REWARD_REQUEST_FAILED = 83, //	요청 실패 //
        CARD_DECK_SETTING_FAILED = 84, //	덱 편성에 실패하였습니다. //
        CARD_DECK_ACTIVE_SLOT_FAILED = 85, //	액티브 슬롯은 선도, 전열, 중열, 후열만 설정 가능합니다. //
        CARD_DECK_PASSIVE_SLOT_FAILED = 86, //	패시브 슬롯은 패시브 역할만 설정 가능합니다. //
        CARD_DECK_DUPLICATE_CARD_FAILED = 87, //	중복 카드가 덱 편성에 들어가 있습니다. //
        CARD_DECK_PASSIVE_ROLE_FAILED = 88, //	해당 역할은 덱에 편성할 수 없습니다. //
        CARD_DECK_SETTING_COST_EXCEED = 89, //	지휘 중량을 초과하였습니다. //
        CARD_DECK_SETTING_NOLEADERCARD = 90, //	선도 역할 카드가 없습니다. //
        CARD_DECK_SETTING_INCLUDED_BURN_ONLY_CARD = 91, //	덱편성에 강화소진전용 카드가 포함되어 있습니다. //
        CARD_LEADER_CHANGE_FAILED = 92, //	선도 교체에 실패하였습니다. //
        CARD_LEADER_CHANGE_ACTIVE_FAILED = 93, //	액티브 슬롯 선도로만 설정 가능합니다. //
        CARD_LEADER_CHANGE_PASSIVE_FAILED = 94, //	패시브 슬롯으로는 설정할 수 없습니다. //
        CARD_LEADER_CHANGE_PASSIVE_ROLE_FAILED = 95, //	해당 역할은 덱에 편성할 수 없습니다. //
        CARD_ENHANCE_FUSION_LOCKED_BASE = 96, //	강화 대상 카드는 융합 잠금 상태입니다. //
        CARD_ENHANCE_FUSION_LOCKED_BURN = 97, //	강화 소진 카드는 융합 잠금 상태입니다. //
        CARD_ENHANCE_INCLUDE_EGG_CARD = 98, //	알카드는 선택할 수 없습니다. //
        CARD_ENHANCE_INCLUDE_LOCK_CARD = 99, //	잠금 카드는 선택할 수 없습니다. //
        /// <summary>
        /// {0} is the money currently held and {1} is the extra money still needed.
        /// </summary>
        CARD_ENHANCE_MONEY = 100, //	강화하기 위한 머니(:{0})가 부족합니다. 머니(:{1})가 더 필요합니다. //
        CARD_ENHANCE_BASECARD_INVALID = 101, //	해당 카드는 선택할 수 없습니다. //
        CARD_ENHANCE_BURNCARD_REQUIRED = 102, //	강화 소진 카드를 하나 이상 선택해야 합니다. //
        CARD_ENHANCE_BURNCARD_INVALID = 103, //	해당 카드는 선택할 수 없습니다. //
        CARD_ENHANCE_BURNCARD_DECK = 104, //	덱에 편성된 카드는 선택할 수 없습니다. //
        CARD_ENHANCE_OVER_INVALID = 105, //	오버 레벨이 아닙니다. //
        CARD_EVOLVE_FUSION_LOCKED_BASE = 106, //	진화 대상 카드는 융합 잠금 상태입니다. //
        CARD_EVOLVE_FUSION_LOCKED_BURN = 107, //	진화 소진 카드는 융합 잠금 상태입니다. //
        CARD_EVOLVE_INCLUDE_EGG_CARD = 108, //	알카드는 선택할 수 없습니다. //
        CARD_EVOLVE_INCLUDE_LOCK_CARD = 109, //	잠금 카드는 선택할 수 없습니다. //
        /// <summary>
        /// The arguments are laid out the same way as in CARD_ENHANCE_MONEY.
        /// </summary>
        CARD_EVOLVE_MONEY = 110, //	진화하기 위한 머니(:{0})가 부족합니다. 머니(:{1})가 더 필요합니다. //
        CARD_EVOLVE_BASECARD_INVALID = 111, //	해당 카드는 선택할 수 없습니다. //
        CARD_EVOLVE_BURNCARD_REQUIRED = 112, //	진화 소진 카드를 하나 이상 선택해야 합니다. //
        CARD_EVOLVE_BURNCARD_INVALID = 113, //	해당 카드는 선택할 수 없습니다. //
        CARD_EVOLVE_BURNCARD_DECK = 114, //	덱에 편성된 카드는 선택할 수 없습니다. //
        CARD_SELL_FAILED = 115, //		카드 판매에 실패하였습니다. //
        CARD_SELL_LEADER_CARD_UNABLE = 116, //	선도 역할 카드는 판매할 수 없습니다. //
        CARD_SELL_LOCKED = 117, //		잠금 카드는 판매할 수 없습니다. //
        CARD_SELL_INCLUDE_EGG_CARD = 118, //	진화 알 카드는 판매할 수 없습니다. //
        CARD_SELL_INCLUDE_LOCK_CARD = 119, //	판매할 수 없는 카드가 포함되었습니다. //
        CARD_SELL_MONEY_ALERT = 120, //	판매 시 CP(:{0})의 자원을 획득하게 됩니다. //
        CARD_LOCK_FAILED = 121, //		카드 잠금에 실패하였습니다. //
        CARD_BURN_INVALID_DATA_EXIST = 122, //	강화, 진화에 사용할 수 없는 카드(:{0})가 포함되어 있습니다. //
        CARD_DETAIL_GET_CARD_INFO = 123, //	카드 정보를 가져오는데 실패하였습니다. //
        CARD_DETAIL_CANNOT_SELECT_EVOLVE_LEVEL = 124, //	레벨 부족으로 진화할 수 없습니다. //
        GROWCARD_ADD_FAILED = 125, //		카드 육성 등록에 실패하였습니다. //
        GROWCARD_ADD_ALREADY = 126, //	이미 카드가 육성 슬롯 등록 되었습니다. //
        GROWCARD_ADD_NOT_ENOUGH_FP = 127, //	FP 가 부족합니다. //
        RECOVERY_INSTANT_UNAVAILABLE = 128, //	즉시 보급 하실 수 없습니다. //
        RECOVERY_INSTANT_FAILED = 129, //	보급 해 주실 수 있는 보급이 없습니다. //
        RECOVERY_INSTANT_FINISHED = 130, //	보급이 이미 끝났습니다. //
        RECOVERY_INSTANT_CASH_NOT_ENOUGH = 131, //	캐시가 부족합니다. //
        RECOVERY_RECEIVE_FAILED = 132, //	보급 수령에 실패하였습니다. //
        RECOVERY_REMOVE_FAILED = 133, //	보급 제거에 실패하였습니다. //
        RECOVERY_SUPPORT_FRIEND_FAILED = 134, //	보급 지원에 실패하였습니다. //
        RECOVERY_SUPPORT_FRIEND_ALREADY = 135, //	이미 보급을 지원하였습니다. //
        RECOVERY_SUPPORT_UNAVAILABLE = 136, //	보급이 종료되어 지원할 수 없습니다. //
        RECOVERY_SUPPORT_EXCEED = 137, //	오늘은 1회만 지원할 수 있습니다. //
        /// <summary>
        /// This text uses only {1}; no {0} placeholder appears.
        /// </summary>
        RECOVERY_ADD_NOT_ENOUGH_FP = 138, //	타임 만큼 FPC 나(:{1}) 존재 해야 합니다. //
        RECOVERY_ADD_SLOT_NOT_ENOUGH_FP = 139, //	상한 슬롯을 확장 할려면 FPC 나(:{0}) 필요 합니다. //
        RECOVERY_ACCEL_ALL_USE = 140, //	아이템을 모두 사용 하였습니다. //
        RECOVERY_ACCEL_NOT_ENOUGH_FP = 141, //	FP 가 부족합니다. //
        RECOVERY_ACCEL_SYSTEM_ERROR_FPC_TABLE = 142, //	Fatigue Point Consumption(FPC) Table(값) 을 찾지 못했습니다. //
        /// <summary>
        /// {0} and {1} identify the missing egg.
        /// </summary>
        RECOVERY_ACCEL_NOT_EXSIT_EGG = 143, //	존재하지 않는 T(:{0}) 알 BT(:{1}) 입니다. //
        FRIEND_ACCEPT_FAILED = 144, //	모험가 수락에 실패하였습니다. //
        FRIEND_ACCEPT_ALREADY = 145, //	이미 모험가가 된 플레이어입니다. //
        FRIEND_ACCEPT_MAX = 146, //	모험가 등록 최대치를 초과하였습니다. //
        FRIEND_ACCEPT_FRIEND_MAX = 147, //	개인의 모험 등록 최대치를 초과하였습니다. //
        FRIEND_DETAIL_FAILED = 148, //	모험가 상세 정보 조회 실패 하였습니다. //
        FRIEND_REJECT_FAILED = 149, //	모험가 거절에 실패하였습니다. //
        FRIEND_REMOVE_FAILED = 150, //	모험가 해제에 실패하였습니다. //
        FRIEND_REQUEST_FAILED = 151, //	모험가 요청에 실패하였습니다. //
        FRIEND_REQUEST_ALREADY_FRIEND = 152, //	이미 모험가가 된 플레이어입니다. //
        FRIEND_REQUEST_ALREADY_SENT = 153, //	이미 모험가 신청하였습니다. //
        FRIEND_REQUEST_ALREADY_RECEIVED = 154, //	이미 신청 받은 플레이어입니다. //
        FRIEND_REQUEST_COUNT_MAX = 155, //	모험가 신청을 초과하였습니다. //
        FRIEND_REQUEST_FRIEND_COUNT_MAX = 156, //	개인의 모험가 인원 초과하였습니다. //
        FRIEND_REQUEST_EXCEED = 157, //	모험 지원 요청은 21일 1회 가능합니다. //
        FRIEND_SEARCH_FAILED = 158, //	모험가 검색에 실패하였습니다. //
        FRIEND_SEARCH_SHORT = 159, //	글자 수가 적습니다. //
        FRIEND_SEARCH_INVALID_WORD = 160, //	특수 문자를 제외하고 넣어주십시오. //
        FRIEND_SEARCH_NOT_FOUND = 161, //	해당 모험가를 찾을 수 없습니다. //
        GACHA_FAILED = 162, //		모집에 실패하였습니다. //
        GACHA_NOT_ENOUGH_FP = 163, //	FP가 부족합니다. //
        GACHA_NOT_ENOUGH_CASH = 164, //	캐시가 부족합니다. //
        GACHA_NOT_ENOUGH_MILEAGE = 165, //	마일리지가 부족합니다. //
        GACHA_NOT_ENOUGH_CUBE_TICKET = 166, //	주사위 티켓이 부족합니다. //
        GACHA_NOT_ENOUGH_SPACE = 167, //	빈 카드 공간이 부족합니다. //
        GACHA_ROOM_CREATE_FAILED = 168, //	모집 방 생성에 실패하였습니다. //
        GACHA_ROOM_JOIN_FAILED = 169, //	모집 방 참여에 실패하였습니다. //
        GACHA_ROOM_OWNER_OUT = 170, //	방장이 박으로 나갔습니다. //
        GACHA_ROOM_LOG_FAILED = 171, //	로그 스냅샷 조회 실패하였습니다. //
        AUCTION_GACHA_NOT_EXIST = 172, //	경때에 실패하였습니다. //
        AUCTION_GACHA_NOT_VALID = 173, //	라운드가 종료 되어 경매 참여 불가합니다. //
        AUCTION_GACHA_ROUND_TIMEOUT = 174, //	라운드가 종료 되어 경매 참여 불가합니다. //
        AUCTION_GACHA_SOLDOUT = 175, //	품절되었습니다. //
        AUCTION_GACHA_EXCEED_MAXIMUM = 176, //	입찰 가능 수를 초과하였습니다. //
        AUCTION_GACHA_PAUSE = 177, //	경매 모집 일시 정지 합니다. //
        AUCTION_GACHA_CASH_NOT_ENOUGH = 178, //	캐시가 부족합니다. //
        AUCTION_GACHA_ROUND_ABOUT_END = 179, //	라운드 마감 예정이므로 진행할 수 없습니다. //
        ITEM_USE_FAILED = 180, //		아이템 사용에 실패하였습니다. //
        ITEM_USE_RECOVERY_ALREADY = 181, //	이미 최대 만큼 보급을 획득하였습니다. //
        ITEM_USE_SP_MAX = 182, //		최대치 무시입니다. //
        ITEM_USE_BP_MAX = 183, //		최대치 무시입니다. //
        ITEM_USE_PREMIUM_GACHA_MILEAGE_MAX = 184, //	이미 최대치의 프리미엄 가챠 마일리지 입니다. //
        ITEM_USE_AUCTION_GACHA_MILEAGE_MAX = 185, //	이미 최대치의 옥션 가챠 마일리지 입니다. //
        MAIL_SEND_FAILED = 186, //		메일 보내기에 실패하였습니다. //
        MAIL_SEND_MONEY = 187, //		잔액이 없어서 머니 메일 보내기에 실패하였습니다. //
        MAIL_SEND_ITEM = 188, //		잔액이 없어서 카드 메일 보내기에 실패하였습니다. //
        MAIL_RECEIVE_FAILED = 189, //	메일 받기에 실패하였습니다. //
        MAIL_READ_ACCOUNT_INFO_FAILED = 190, //	ReadAccountInfo Failed 메일 받기 실패 (메일을 강제로 지우자의 뜻) //
        MAIL_CHARGE_CASH_FAILED = 191, //	Mail To Cash Charging Failed. 현금 충전 실패 입니다.  //
        MAIL_REMOVE_FAILED = 192, //	메일 삭제에 실패하였습니다. //
        SHOP_BUY_GUEST_FAILED = 193, //	인벤토리 공간이 부족해서 상점 물품 구입에 실패하였습니다 //
        SHOP_BUY_CASH_FAILED = 194, //	캐시가 부족해서 상점 물품 구입에 실패하였습니다 //
        SHOP_BUY_ITEM_NO_EXIST_DATA = 195, //상점 물품 구입에 실패하였습니다 (원인: 상점에 물품이 없음) //
        SHOP_BUY_ONSALE_ITEM_NO_EXIST = 196, //	존재하지 않는 판매중인 상점 아이템 입니다. //
        /// <summary>
        /// {0} is the storage limit and {1} is the capacity that can still be added.
        /// </summary>
        SHOP_BUY_SOLD_OUT = 197, //		해당 상품 재고가 없습니다. //
        SHOP_BUY_DAILY_LIMIT = 198, //	일일 구매 횟수가 초과 되었습니다. //
        /// <summary>
        /// {0} is the required cash and {1} is the cash currently held.
        /// </summary>
        SHOP_BUY_ITEM_FAILED = 199, //	상점 물품 구입에 실패하였습니다. //
        SHOP_BUY_ITEM_MAX = 200, //		아이템은 {0} 개까지만 가질 수 있습니다. //
        SHOP_BUY_EQUIP_FAILED = 201, //	장비 구입에 실패하였습니다. //
        SHOP_BUY_EQUIP_ALREADY = 202, //	이미 장비를 가지고 있어서 구매할 수 없습니다. //
        SHOP_BUY_GACHA_FAILED = 203, //	가챠 구입에 실패하였습니다. //
        SHOP_BUY_NOT_ENOUGH_MONEY = 204, //	재화가 부족합니다. //
        SHOP_BUY_NOT_ENOUGH_CASH = 205, //	캐시가 부족합니다. //
        SHOP_BUY_GACHA_MAX = 206, //	가챠는 {0} 개까지만 가질 수 있습니다. //
        SHOP_BUY_CASH_MAX = 207, //		캐시는 {0} 개까지만 가질 수 있습니다. //
        STORAGE_NOT_EXIST_CARD_INDEX = 208, //	선택한 카드가 존재하지 않습니다. //
        STORAGE_MAX_STORAGE_COUNT = 209, //	창고는 {0} 개까지만 보유할 수 있습니다. 현재 확장 가능한 창고 용량은 {1} 개 입니다. //
        STORAGE_INVALID_CARD = 210, //	입고할 수 없는 카드가 포함되었습니다. //
        STORAGE_NOT_ENOUGH_MONEY = 211, //	캐시가 부족합니다. 캐시는 {0} 개, 현재 보유 캐시는 {1} 개 입니다. //
        STORAGE_ALREADY_MAX_EXTEND = 212, //	이미 창고 최대 용량까지 확장되었습니다. //
        /// <summary>
        /// Takes the same arguments as STORAGE_NOT_ENOUGH_MONEY.
        /// </summary>
        CASH_NOT_ENOUGH_CASH = 213, //	캐시가 부족합니다. 캐시는 {0} 개, 현재 보유 캐시는 {1} 개 입니다. //
        CASH_RECOVER_SP_FAILED = 214, //	캐시를 이용한 SP 회복에 실패하였습니다. //
        CASH_RECOVER_SP_MAX = 215, //	SP : {0} 가 {1} 이상이여야 지역 입장이 가능 합니다. //
        CASH_RECOVER_BP_FAILED = 216, //	캐시를 이용한 BP 회복에 실패하였습니다. //
        CASH_RECOVER_BP_MAX = 217, //	BP 최대치입니다. //
        CASH_RECOVER_ELITE_POINT_FAILED = 218, //	캐시를 이용한 전장 입장권 회복에 실패 하였습니다. //
        CASH_RECOVER_ELITE_POINT_MAX = 219, //	전장 입장 횟수가 최대입니다. 새벽 5시가 지나면 다시 충전됩니다. //
        WEBSOCKET_BATTLE_FAILED = 220, //	배틀 참여에 실패하였습니다. //
        WEBSOCKET_DISCONNECTED = 221, //	배틀 서버와 연결이 끊어졌습니다! //
        WORLD_BOSS_CHECK_FAILED = 222, //	월드 보스 요청 실패 //
        WORLD_BOSS_NOT_EXIST = 223, //	존재하지 않는 월드 보스입니다. //
        WORLD_BOSS_BUFF_COST_EXCEED = 224, //	캐시 제한을 초과하였습니다. //
        WORLD_BOSS_BUFF_UNABLE_AT_ONCE = 225, //	한 번에 {0} 캐시 이상 사용할 수 없습니다. //
        WORLD_BOSS_PREV_NO_ATTACK_COUNT = 226, //	먼저 보스를 토벌해 주세요!. //
        /// <summary>
        /// The arguments appear in the order {1}/{0}, so the value shown first is argument 1.
        /// </summary>
        WORLD_BOSS_COOLTIME = 227, //	월드 보스 요청 쿨타임입니다. 쿨타임 보정 : {0}% //
        DELETE_ACCOUNT_INVALID_PASSWORD = 228, //	비밀번호가 일치하지 않습니다. //
        GREETMESSAGE_BANNDED_WORD = 229, //	금지된 문자가 포함되어 있습니다. //
        REVIEW_REWARDED_ALREADY = 230, //	평가보상을 이미 받으셨습니다. //
        MESSAGE_ALL_EARLY = 231, //	모든 벼르기를 읽기에 실패하였습니다. //
        MESSAGE_ALL_FAIL = 232, //		이전 메시지에 실패하였습니다. //
        CHARACTER_NOT_FOUND = 233, //	해당 음성에 대한 정보가 없습니다. //
        MISSION_NOT_COMPLETED = 234, //	해당 미션의 타겟을 아직 완료하지 않았습니다. //
        /// <summary>
        /// {0} is the daily limit and {1} is the current count.
        /// </summary>
        BOOSTER_ALREADY_EXP_ACCOUNT = 235, //	계정 경험치 강화는 하루 {0}회(:{1}) 이용 가능합니다. //
        BOOSTER_ALREADY_EXP_CARD = 236, //	카드 경험치 강화는 하루 {0}회(:{1}) 이용 가능합니다. //
        BOOSTER_ALREADY_MONEY = 237, //	자원 강화는 하루 {0}회(:{1}) 이용 가능합니다. //
        BOOSTER_ALREADY_MAX_COUNT = 238, //	횟수 강화는 하루 {0}회(:{1}) 이용 가능합니다. //
        BOOSTER_ALREADY_MAX_TIME = 239, //	최대 강화 가능 시간을 초과했습니다. {1}/{0} //
        BOOSTER_ALREADY_USED = 240, //	사용중인 강화가 있어서 이용할 수 없습니다. //
        CRAFT_BREAK_NOT_ENOUGH_MONEY = 241, //	금액이 부족합니다. //
        CRAFT_CREATE_NOT_ENOUGH_MATERIAL = 242, //	재료가 부족합니다. //
        CRAFT_CREATE_NOT_ENOUGH_MONEY = 243, //	금액이 부족합니다. //
        CRAFT_CREATE_FULL_CARD_SLOT = 244, //	빈 카드 슬롯이 부족합니다. //
        CRAFT_INCLUDE_LOCK_CARD = 245, //	잠금된 카드는 제작할 수 없습니다. 
        AVATAR_SKIN_INVALID = 246, //     해당 스킨을 선택만 할 수 없습니다. 
        AVATAR_SKIN_NEED_PURCHASE = 247, //     해당 스킨은 구매가 필요합니다.
        AVATAR_SKIN_NOT_ENOUGH_TOKEN = 248, //    구매에 필요한 증표가 부족합니다. 
        AVATAR_SKIN_NOT_ENOUGH_CASH = 249, //    캐시가 부족합니다.
        AVATAR_SKIN_PURCHASE_DISABLE = 250, //    해당 스킨은 아이템을 통해 구매할 수 없는 스킨입니다. 
        EMBLEM_INVALID_DATA = 251, //    유효하지 않은 Data
        EMBLEM_EXPIRE_DATA = 252, //     만료된 Data
        EMBLEM_ALEADY_PURCHASE_DATA = 253, //    이미 구매되어 있는 Data
        EMBLEM_CHANGE_INVALID = 254, //  우측엠블럼 정보가 잘못되었습니다. 설정이 만료되었거나 사용할 수 없는 데이터입니다.
        CHALLENGE_MISSION_INVALID = 255, //	Mission Id : {0} 도전 미션이 유효하지 않습니다.
        CHALLENGE_MISSION_INVALID_DAILY = 256, //	Mission Id : {0} 일일미션은 도전미션 완료 리스트에 넣을수 없습니다.
        ENDLESS_RECOVER_NEXT_LEVEL = 257, //난이도 파트너를 부활시키기 위해서는 다음 레벨의 스테이지를 완성해야 합니다!
        ENDLESS_RECOVER_MAXHP = 258, //부활하려는 파트너의 soul 이 이미 최대입니다!
        ENDLESS_RECOVER_NOT_ENOUGH_MONEY = 259, //CP가 부족해서 파트너 부활이 불가능합니다!
        NEWUSER_BONUS_INVALID = 260, //입장권이 유효하지 않습니다.
        RECOMMENDER_UNKNOW = 261, //유효하지 않은 쿠폰입니다. 다시 확인해 주세요
        RECOMMENDER_INCORRECT_COUPON = 262, //잘못된 쿠폰입니다. 다시 확인해 주세요
        RECOMMENDER_END_LIFTTIME = 263, //정해진 시간이 지나서 사용할 수 없는 쿠폰입니다. 
        RECOMMENDER_OVER_USECOUNT = 264, //사용가능 횟수를 초과하여 사용할 수 없는 쿠폰입니다.
        RECOMMENDER_END_USECOUNT_IN_LIFETIME = 265, //사용기간이 지나서 사용할 수 없는 쿠폰입니다
        RECOMMENDER_INSERT_MYCODE = 266, //본인의 쿠폰은 사용할 수 없습니다
        RECOMMENDER_NOTENOUGHLEVEL = 267, //레벨이 부족하여 사용할 수 없습니다.
        RECOMMENDER_INVALIDUSERCODE = 268, //유저 코드가 유효하지 않습니다.
        /// <summary>
        /// This is the last key; new keys go after it to keep the numbers stable.
        /// </summary>
        RECOMMENDER_ALREADYRECOMMEND = 269, //추천인을 이미 입력하신 계정입니다	
    }
}
