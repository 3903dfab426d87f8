
namespace Shared.ClientTextKey
{
	/// <summary>
	/// Members below 12 take implicit values in declaration order, so each key's number is its
	/// position in this list. Adding, removing or reordering an entry renumbers every key after it.
	/// Any side that stores or sends the number will then resolve it to a different message. Append
	/// new keys at the end, before nothing else, to keep existing numbers stable.
	/// </summary>
	[JsonSerializable]
	public enum MessageKey
	{
		/// <summary>
		/// Zero is also the default for an unset field of this type, so a key that was never
		/// assigned reads as NONE rather than as any real message.
		/// </summary>
		NONE = 0,
		/// <summary>
		/// UNKNOWN is 1 and DISABLED_VALUE is 2; each following key counts up by one from here.
		/// </summary>
		UNKNOWN,										// 알수 없음
		DISABLED_VALUE,									// (비기기)
		NOT_YET_IMPELMENTED,							// 구현되지 않았다.
		APPLICATION_QUIT,								// 니모닉은 종료된다.
		CBT_NICKNAME_EXISTS,							// 이미 사용중인 닉네임이다.
		DATA_CARRIER_WARNING,
		NORTATOR_INITIALIZE_FAIL,						// 계정 사용불가. 해당 기능을 사용할 수 없다.
		NORTATOR_SECURE_SESSION_FAIL,					// 계정 사용불가. 새로운 클라이언트버전을 설치하라.
		NORTATOR_ACCOUNT_DELETED,						// 탈퇴한 계정.
		STAT_SP,										// present.graphics.statbox . SP
		STAT_SUMMON,									// present.graphics.statbox . 소환력
		STAT_FP,										// present.graphics.statbox . FP
		STAT_CASH,										// present.graphics.statbox . 다이아몬드
		STAT_TICKET,
		STAT_TICKET_GOLD,
		STAT_MONEY,										// present.graphics.statbox . 금화
		RANK_BASIC,										// present.graphics.result . 일반 승리 해당하는 등급인가
		RANK_PERCENT,									// present.graphics.result . 전투에서 이긴 사람의 등급%
		RANK_ABS,										// present.graphics.result . 성적등급
		RANK_NONE_BASIC,								// present.graphics.result . 일반 승리 랭킹 없을 때
		COUNT_BASIC,									// present.graphics.result . 레벨업 해서 N증가
		/// <summary>
		/// CARD_RARITY_0 through CARD_RARITY_7 are eight consecutive values. CARD_RARITY_0 + n is
		/// therefore the key for rarity n when n is 0 to 7. Any value of n outside that range lands
		/// on an unrelated neighbouring key such as CARD_ENHANCE_OVER, not on an error. Inserting a
		/// key inside this run breaks that arithmetic.
		/// </summary>
		CARD_RARITY_0,									// 일반카드
		CARD_RARITY_1,									// ★★★
		CARD_RARITY_2,									// ★★★★
		CARD_RARITY_3,									// ★★★★★
		CARD_RARITY_4,									// ★★★★★★
		CARD_RARITY_5,									// ★★★★★★★
		CARD_RARITY_6,									// ★★★★★★★★
		CARD_RARITY_7,									// ★★★★★★★★★
		CARD_ENHANCE_OVER,								// 각성 최대 등급입니다
		CHEAT_MAPCLEAR_CONFIRM,							// 모든 맵을 클리어 합니다 확인
		CHEAT_ACCOUNTRESET_CONFIRM,						// 계정의 모든 데이터를 초기화 합니다 확인
		CHEAT_SUMMONCLEAR_CONFIRM,						// 모든 소환 쿨타임을 해제 합니다 확인
		WORLDMAP_ZONEINFO_MONEY,				// zone 티켓 획득 가능
		WORLDMAP_ZONEINFO_EVENT,				// 이벤트 포인트 획득 가능	
		WORLDMAP_ZONEINFO_ITEM,					// 아이템 획득 가능																											
		WORLDMAP_ZONEINFO_CARD,					// 카드, 도감 카드획득 가능	
		WORLDMAP_ZONEINFO_RANDOM,				// 여러가지 보상 획득 가능	
		WORLDMAP_START_DEFAULT,					// 미리보기 보상 
		WORLDMAP_START_SUBSTORY,				// 서브 스토리 
		WORLDMAP_START_REPLAYSTORY,				// 리플레이 스토리 
		ADVENTURE_EVENT_NONE,					// 진행 할 수 있는 이벤트 없음		
		ADVENTURE_ZONE_MIDDLE,					// [GAMEPLAY000253] 탐색중인 구역입니다. 아이템을 획득해 다음 맵을 엽니다. 보상을 확인해주세요.
		ADVENTURE_ZONE_RE_ENTER,				// [GAMEPLAY000238] 입장하지 않은 다음 구역입니다.
		ADVENTURE_ENTER_ALREADY_ENTERED,		//  server에서 다른기기에서 이 zone에 들어갔다고 에러가옴
		ADVENTURE_USE_SP,
		ADVENTURE_SMALLZONE_NOT_EXIST,			// 스몰존이 미들존에 없을 경우
		ADVENTURE_SMALLZONE_EXPIRED,
		ADVENTURE_SMALLZONE_LEVEL_LIMIT,
		ADVENTURE_DAILY_COUNT_NORMAL,			// 데일리 잔여 카운트. 보통
		ADVENTURE_DAILY_COUNT_CASH,				// 데일리 잔여 카운트. 캐쉬로 생성됨
		ADVENTURE_ZONE_ENTER_ALERT_ZONE_NAME_NORMAL,	// 구역명 - 정상
		ADVENTURE_ZONE_ENTER_ALERT_ZONE_NAME_ALERT,		// 구역명 - 빨간색 표시
		ADVENTURE_ZONE_ENTER_ALERT_MESSAGE,				// N개의 구역이 남았으나 정말 입장하시겠습니까?
		ADVENTURE_ZONE_ENTER_DAILY_CASH_CONFIRM,		// 현재 주간해결거리 남은 횟수가 없습니다. 다이아 N개로 주간해결거리 1회 추가 구입할 수 있습니다
		ADVENTURE_ZONE_ENTER_DAILY_CASH_NOT_ENOUGH,		// 주간해결거리를 추가구입하려면 다이아 N개가 필요하지만 다이아가 부족합니다
		ADVENTURE_ZONE_ENTER_DAILY_NO_COUNT,			// 보상획득거리 잔여 횟수가 없습니다
		ADVENTURE_REWARD_BASIC_EXP,				// 경험치
		ADVENTURE_REWARD_BASIC_MONEY,			// 골드
		ADVENTURE_REWARD_BASIC_SP,				// SP
		ADVENTURE_REWARD_BASIC_SUMMON,			// 소환력
		ADVENTURE_REWARD_BASIC_EVENT,			// 이벤트포인트
		ADVENTURE_REWARD_BASIC_FP,				// FP
		ADVENTURE_REWARD_GET_MONEY,				// 골드
		ADVENTURE_REWARD_GET_EVENT,				// 이벤트 포인트
		ADVENTURE_REWARD_GET_ITEM,				// 아이템
		ADVENTURE_REWARD_GET_CARD,				// 카드
		ITEM_MILEAGE_PREMIUM,					// 획득
		ITEM_MILEAGE_AUCTION,					// GET
		ITEM_TYPE_TOKEN,						// 파편
		BATTLE_NOT_EXISTS,
		BATTLE_LOG_NOT_EXISTS,
		BATTLE_MENU_COUNT,
		BATTLE_USER_INFO,
		BATTLE_RE_ENTER,
		BATTLE_ATTACK_FREE,
		BATTLE_ATTACK_SKILL_ALERT,					// 상대의 스킬 발동을 중단시킬 수 없습니다.
		BATTLE_ATTACK_SKILL_CASTING,				// [전투 스킬] 스킬의 캐스팅을 시작했다	[{1}][{2}][{3}]
		BATTLE_ATTACK_SKILL_CAST,					// [전투 스킬] 스킬을 발동했다	[{1}][{2}][{3}]
		BATTLE_ATTACK_SKILL_CASTING_ALERT,			// 발동할 수 없는 스킬이 있습니다. 해당 스킬을 제외한 스킬로 출격합니다.
		BATTLE_ATTACK_SKILL_BLOCK_BASE,				// ~ 스킬 발동에 실패했다. createSkillRealtureLog 의 어느 하위 로그가 실패하지 않을 경우,최종적으로 출력되는 로그를 제어하는 msg가 필요
		BATTLE_ATTACK_SKILL_BLOCK_INTERRUPT,		// 적 스킬에 의해 스킬 발동에 실패했다.	[{1}][{2}][{3}]
		BATTLE_ATTACK_SKILL_BLOCK_DODGE,			// OOO에게 혼란(OOO은 대화편 미번역)
		BATTLE_ATTACK_SKILL_BLOCK_TAUNT,			// 도발에 걸려 스킬 발동에 실패했다.		[{1}][{2}][{3}]
		BATTLE_ATTACK_SKILL_BLOCK_REFLECT,			// 작정이 반사되어 스킬 발동에 실패했다.	[{1}][{2}][{3}]
		BATTLE_ATTACK_SKILL_BLOCK_SUMMON,			// SP가 강제로 소환을 멈춘 것으로 인해 반복 소환유닛인 OO가 발동하지 않았다		[{1}][{2}][{3}]
		BATTLE_ATTACK_SKILL_INTERRUPT,				// 스킬의 발동을 중지시켰다		[{1}][{2}][{3}]
		BATTLE_AUTO_PROGRESS,
		BATTLE_AUTO_CANCEL,
		BATTLE_ASK_OPEN_CHANGE,
		BATTLE_OPEN_JOIN_ALL_FRIEND,
		BATTLE_OPEN_DISCOUNT_CHANGE_OPEN_BATTLE_BP_COST,
		BATTLE_REVIVE_DISABLE,						// 부활 불가
		BATTLE_REVIVE_CASH,							// 캐쉬 부활
		BATTLE_REVIVE_TICKET,						// 부활 주문서 사용 부활
		BATTLE_RESULT_LOG_SKILL_NONE,				// ~ : 반복 스킬이 원인이 된 전투 종료
		BATTLE_RESULT_LEVELUP,						// 레벨업
		BATTLE_RESULT_LOSE,							// 전투에서 졌다.
		BATTLE_RESULT_WIN,							// 전투에서 이겼다.
		BATTLE_RESULT_POINT_EVENT_GAIN,				// 이벤트 포인트를 획득했다
		BATTLE_RESULT_POINT_EVENT_TOTAL,			// 이벤트 포인트는 총!
		BATTLE_RESULT_POINT_RANK_GAIN,				// (이 전투에서) 랭킹 포인트를 획득했다
		BATTLE_RESULT_POINT_RANK_TOTAL,				// 랭킹 포인트는 총!
		BATTLE_RESULT_POINT_FP_GAIN,				// (이 전투에서) 관계도를 획득했다
		BATTLE_RESULT_POINT_FP_TOTAL,				// 관계도는 총!
		BATTLE_RESULT_BE_STRONGER,					// 성장한 후 다시 도전해보세요
		BATTLE_SUMMON_CONFIRM,
		BATTLE_SUMMON_COST,
		BATTLE_SUMMON_ELITE_CONFIRM,
		BATTLE_SUMMON_ELITE_POINT,					// 엘리트 포인트
		BATTLE_SUMMON_ELITE_POINT_DSEC,				// 초 당 획득하는 필요량
		BATTLE_SUMMON_WARNING_LEVEL_DESC,
		BATTLE_SUMMON_BURN_ITEM_CONFIRM_PREFIX,
		BATTLE_ELITE_EXIT_CONFIRM,
		BATTLE_ELITE_RE_ENTER,
		BATTLE_ELITE_POPUP_DISMISSED,
		BATTLE_ELITE_SUMMON_POINT,
		BATTLE_ELITE_SUMMON_ITEM,
		BATTLE_ELITE_SUMMON_NO_RESOURCE,			// 재료가 부족하여 제작에 실패했다.
		BATTLE_ELITE_SUMMON_FAILED,					// 설계도 오류로 제작에 실패했다.
		BATTLE_ELITE_SUMMON_CANCEL,					// 건설을 중지하고 철수한다.
		BATTLE_ELITE_SUMMON_CANCEL_TIMEOUT,			// 협력이 취소되어 건설에 실패했다.
		BATTLE_ELITE_SUMMON_AGREE_CONFIRM,			// 동의 요청-건설 OOO. 건설 진행중에 철수하면 실패.
		BATTLE_ELITE_DISMISS_CONFIRM,				// 철수하겠습니까?
		BATTLE_ELITE_POPUP_SUMMON_ERROR_PARTY,		// 파티에 문제가 있다. 현재 파티는 성립이 불가능하다.
		CARD_SKILL_NAME,
		CARD_SKILL_NAME_NONE,
		CARD_SKILL_DESC_NONE,
		CARD_SKILL_DESC_COOLTIME_GROUP_EXIST,
		CARD_SKILL_DESC_COOLTIME_GROUP_NONE,
		CARD_SKILL_DESC_ENCHANT_POINT,
		CARD_SKILL_DESC_ENCHANT_POINT_DISABLE,
		/// <summary>
		/// The four preset keys A to D are consecutive, so DECK_PRESET_A + i covers i from 0 to 3
		/// only.
		/// </summary>
		DECK_PRESET_A,
		DECK_PRESET_B,
		DECK_PRESET_C,
		DECK_PRESET_D,
		DECK_NAME_BASE,
		ENDLESS_AREA_STAGE_NAME,					// N스테이지
		ENDLESS_AREA_REWARD_NAME,					// 이벤트포인트
		ENDLESS_AREA_USETICKET_CHECK,				// N개로 엔들레스 존 입장. 계속 진행?
		ENDLESS_AREA_USEGEM_CHECK,					// 주문서가 0개라서 N다이아로 입장. 계속 진행?
		ENDLESS_RECOVER_LIFE_CHECK,					// 회복?
		ENDLESS_RECOVER_LIFE_NEXT_LEVEL,			// 1회만 가능
		ENDLESS_RECOVER_LIFE_NOT_ENOUGH_MONEY,		// 재료가 부족
		SORT_ACTIVE,
		SORT_PASSIVE,
		SORT_ALL,
		SORT_RANK,
		SORT_LEVEL,
		SORT_COST,
		SORT_ATK,
		SORT_HP,
		SORT_TIME,
		OPTION_COMPLETE,							// 기록을 설정상에 저장했다.
		OPTION_DELETE_VOICE_CONFIRM,				// 보이스를 전부 삭제하시겠습니까?
		PUSH_POPUP_SENDER_SYSTEM,					// 보낸 이, 시스템
		PUSH_POPUP_BATTLE_ENTER,					// 누구 친구, OO 곁으로 파견합니다
		PUSH_POPUP_GACHAROOM,
		PUSH_POPUP_GACHAROOM_OWNER,					//팀원 모집, 알릴 종류
		PUSH_POPUP_GACHAROOM_PROCESS,				//리스트 중복으로 인해 카운트 차감
		PUSH_POPUP_GACHAROOM_SUCCESS,				//뽑기 성공 . OO(플레이어명) 님 , ◯◯뽑기 (뽑기 종류) 에서
		PUSH_POPUP_GACHAROOM_FAIL,					//뽑기 실패 . OO(플레이어명) 님 , ◯◯뽑기 (뽑기 종류) 에서
		PUSH_POPUP_AUCTION_GACHA_BEGIN,				// 경매 개시
		PUSH_POPUP_AUCTION_GACHA_ROUND_END,			// 금회 경매 종료
		PUSH_POPUP_WORLD_BOSS_START,				// 헌팅은 계속되고 있다
		PUSH_POPUP_WORLD_BOSS_RANK_REWARD,			//월드보스 OO 의 공적에 대해, 랭킹보상 OO.
		PUSH_POPUP_WORLD_BOSS_EVENT_REWARD,			//월드보스 OO 의 공적에 대해, 이벤트포인트 보상.
		PUSH_POPUP_EVENT_POINT_REWARD,				//XX 이벤트 OO 의 공적에 대해, 이벤트포인트 보상.
		PUSH_POPUP_WORLD_BOSS_POINT_REWARD,			//OO 월드보스 OO 의 공적에 대해, 이벤트포인트 보상.
		PUSH_POPUP_TRIGGER_ZONE_OPENED,				//OO 트리거 스토리 OO 까지 진행되었습니다.
		PUSH_POPUP_MISSION_COMPLETE,				//미션이 이미 완료 되었습니다
		PUSH_POPUP_DAILY_REWARD,					//일일 보상이 지급되었습니다
		PUSH_POPUP_RECOVERY_COMPLETE,				//요정관이 완료되었습니다
		PUSH_POPUP_MESSAGE,							//누구가, 누구에서 받아 옴 (일반 메세지)
		PUSH_POPUP_CONFIRM_BATTLE_ENTER,
		PUSH_POPUP_CONFIRM_RAIDLIST_ENTER,
		/// <summary>
		/// Second, minute and hour are consecutive here in that order. They are a separate set from
		/// the TIME_* keys further down.
		/// </summary>
		RECOVERY_TIME_SECOND,						// 00초
		RECOVERY_TIME_MINUTE,						// 00분
		RECOVERY_TIME_HOUR,							// 00시간
		RECOVERY_FINISH_NOW_CONFIRM,				// 즉시 완료
		RECOVERY_CARD_REMOVE_CONFIRM,				// 카드를 철수 시키겠냐?
		RECOVERY_ITEM_REMOVE_CONFIRM,				// 아이템을 철수 시키겠냐?
		RECOVERY_ADD_SLOT_FP_CONFIRM,				//FP로 확장
		RECOVERY_ADD_SLOT_CASH_CONFIRM,				//N다이아로 확장
		RECOVERY_ADD_FP,
		RECOVERY_GET_EGG_INFO_FAILED,				// 조각나버렸다.
		RECOVERY_ERROR_NO_WORNCARD,					// 유닛이 자리를 비울 때 까지 기다려주시기 바랍니다.
		RECOVERY_ERROR_NO_GROWCARD,					// 재료가 남아있지 않습니다.
		CASH_RECOVER_SP_REQUEST,					// 다이아몬드 구매 팝업
		POTION_RECOVER_SP_REQUEST,					// 회복약 구매 팝업
		CASH_RECOVER_SP_REQUEST_ON_ADV,				// 부활 팝업(다이아)
		POTION_RECOVER_SP_REQUEST_ON_ADV,			// 부활 팝업(회복약)
		CASH_RECOVER_BP_REQUEST,					//다이아몬드 구매 팝업(BP)
		POTION_RECOVER_BP_REQUEST,					//회복약 구매 팝업(BP)
		NOT_ENOUGH_BP_PLEASE_RECHARGE,				//BP가 부족합니다. BP 회복약을 구매하시겠습니까?
		CASH_RECOVER_ELITE_POINT_REQUEST,			// 다이아몬드 구매 팝업(엘리트 포인트)
		AVATAR_POPUP_FAIL,							// 영웅 변경 실패
		AVATAR_POPUP_SEALED,						// 아직 해금되지 않았습니다.
		AVATAR_SKIN_COST_TOKEN,						// 토큰
		AVATAR_SKIN_COST_CASH,						// 캐쉬
		AVATAR_TOKEN_PURCHASE_CONFIRM,				// 본 코스튬을 N 파편으로 구입합니다\n\n구입하시겠습니까?
		AVATAR_CASH_PURCHASE_CONFIRM,				// 본 코스튬을 N다이아로 구입합니다\n\n해금하시겠습니까?
		AVATAR_PURCHASE_SUCCESS,					// 본 코스튬을 파편으로 구입 완료 했습니다
		NICKNAME_CONFIRM,
		NICKNAME_GUEST_CONFIRM,
		WORLDBOSS_USEGEM_CHECK,						// 주문서가 N개라서, N개 잔여
		WORLDBOSS_USETICKET_CHECK,					// 주문서가 N개, N다이아로 N회 구입 , 합계 N회 입장 가능, 계속 진행하시겠습니까? (계속은 부활이랑 외 반복)
		WORLDBOSS_USEGEM_NOTENOUGH,					// 다이아몬드가 부족합니다.
		WORLDBOSS_RESET_NOT_VALID,					// 잠시 후에 월드보스에 재입장해주세요.
		WORLDBOSS_ATTACK_COUNT,						// 남음 공격 횟수						<- 전투 정보 위젯에서 변수
		WORLDBOSS_ATTACK_BUFF_CONFIRM,				// N SP 로 전투 정보를 리셋하겠냐
		WORLDBOSS_ATTACK_BUFF_NOT_ENOUGH_MONEY,		// N SP 필요하나, SP 부족하다.
		WORLDBOSS_TIME_INFO_COLOR_DONE,				// 완료된 라운드에 표시하는 텍스트 색
		WORLDBOSS_TIME_INFO_COLOR_NOW,				// 진행중인 라운드에 표시하는 텍스트 색
		WORLDBOSS_TIME_INFO_COLOR_NOTYET,			// 에정된 라운드에 표시하는 텍스트 색
		WORLDBOSS_TIME_INFO_PREV,					// ~부터
		WORLDBOSS_TIME_INFO_POST,					// ~까지
		WORLDBOSS_TIME_INFO_ROUND,					// 라운드
		WORLDBOSS_BATTLE_PREV_INFO,					// 월드보스 선공개 라운드 표시. 보스가 OO 등장합니다.
		WORLDBOSS_BATTLE_PREV_NO_ATTACK_COUNT,		// 월드보스 공격 횟수가 고갈 상태일때. OO이(가) 월드보스에 도전했습니다.
		WORLDBOSS_BATTLE_COOLTIME,					// 현재 휴식 시간. 다음 월드보스는 OO에 등장합니다.
		WORLDBOSS_HP_UNKNOWN,						// 알수 없음.
		WORLDBOSS_BATTLE_START_PREV,				// 초보 메시지1. 월드보스 OOOO
		WORLDBOSS_BATTLE_START_POST,				// 초보 메시지2. 등장했습니다!
		WORLDBOSS_BATTLE_START_COOLTIME,			// OOOO는 OO까지 휴식중.
		GACHA_STARTING,								// 스토리지가 준비되었습니다 카운트
		GACHA_AUTO_LEAVE,							// 뽑기방에서 퇴장하게된다
		GACHA_ADD_FP,								// 팀뽑기 서로 관계도 +
		GACHA_TICKET_COUNT_WITH_GOLD,
		GACHA_CUBE_TICKET_CONFIRM,					// 유닛 소환 주문서 팝업. ◯ 개로 유닛 소환. 계속 진행하시겠습니까?
		GACHA_CUBE_GOLD_TICKET_CONFIRM,				// 유닛 소환 주문서 팝업. N개가 부족하여, N다이아로 N회 구입 , 합계 N회 유닛 소환, 계속 진행하시겠습니까?
		GACHA_CASH_CONFIRM,							// 유닛 소환 다이아몬드 소비 팝업. ◯ 다이아로 유닛 소환. 계속 진행하시겠습니까?
		GACHA_CASH_CONFIRM_WITH_MILEAGE,
		GACHA_FP_CONFIRM,							// 유닛 소환 FP소비 팝업. ◯ FP로 유닛 소환. 계속 진행하시겠습니까?
		GACHA_TOKEN_REWARD,
		GACHA_ROLE_HEALER,
		GACHA_ROLE_DEALER,
		GACHA_ROLE_TANKER,
		GACHA_ROLE_SRPLUS,
		/// <summary>
		/// The comment says the interval can be shown in both states; the key itself carries no
		/// flag, so the state has to come from the caller.
		/// </summary>
		AUCTION_GACHA_TIMEOUT,						// 경매중 인터벌이 액티브한 경우 표시(true, false 2개 있음)
		AUCTION_GACHA_EXCEED_MAXIMUM,				// 같은 라운드 중복 구매7개
		AUCTION_GACHA_REWARD_LIST,
		AUCTION_GACHA_PROCESSING,					// 경매중 interval
		AUCTION_GACHA_STATUS_PROCESSING_PREFIX,
		AUCTION_GACHA_STATUS_PROCESSING,			// 경매중
		AUCTION_GACHA_STATUS_PAUSING_PREFIX,
		AUCTION_GACHA_STATUS_PAUSING,				// 경매중지중
		AUCTION_GACHA_TICKET_COUNT,					// N개로 입찰
		AUCTION_GACHA_TICKET_CONFIRM,				// 주문서로 경매 입찰. ◯ 개로 유닛 입찰. 계속 진행하시겠습니까?
		AUCTION_GACHA_CASH_CONFIRM,					// 캐쉬로 경매 입찰. ◯ 다이아로 유닛 입찰. 계속 진행하시겠습니까?
		AUCTION_GACHA_NOT_ENOUGH_CASH,				// 다이아가 부족함
		AUCTION_GACHA_RECV_REWARD,					// 경매 경쟁에서 졌으므로 N개를 보상으로 받는다.
		AUCTION_GACHA_WITH_MILEAGE_CONFIRM,			// 다이아 N개로 유닛 입찰. 아쉽게도 낙찰에 실패합니다. 낙찰시 데이터 받습니다.
		AUCTION_GACHA_WITHOUT_MILEAGE_CONFIRM,
		AUCTION_GACHA_TOKEN_REWARD,
		AUCTION_GACHA_REMAIN_PAUSE,					// 경매 시간 남은 텍스트
		/// <summary>
		/// The REMAIN_* suffixes fall from 90 to 0, but the enum values rise by one each. REMAIN_90
		/// is the smallest of the six and REMAIN_0 the largest, so comparing the keys orders them
		/// opposite to the numbers in their names.
		/// </summary>
		AUCTION_GACHA_REMAIN_90,
		AUCTION_GACHA_REMAIN_65,
		AUCTION_GACHA_REMAIN_40,
		AUCTION_GACHA_REMAIN_20,
		AUCTION_GACHA_REMAIN_10,
		AUCTION_GACHA_REMAIN_0,
		AUCTION_GACHA_BUY_ALARM,					// 경매 입찰후 구매 표시 받은 카드 획득.
		DECKERROR_NOACTIVECARD,
		DECKERROR_NOROLE,
		DECKERROR_COST,
		REWARD_NOT_RECEIVED_EXIST_LIMIT,			// 보상획득거리에 남은 보상이 있습니다. 다음 구역으로 진행할까요?
		REWARD_NOT_RECEIVED_ERROR,					// 이미 받은 보상을 받으려 했습니다
		REWARD_RECEIVE_COMPLETE,					// 보상을 획득하였습니다
		REWARD_RECEIVE_NONE,						// 보상을 획득할 수 없습니다
		REWARD_NO_CONTENT,
		MISSION_REWARDTYPE_MONEY,					// 골드
		MISSION_REWARDTYPE_CARD,					// 카드
		MISSION_REWARDTYPE_ITEM,					// 아이템
		MISSION_REWARDTYPE_CASH,					// 다이아
		MISSION_REWARDTYPE_CUBETICKET,				// 소환 주문서
		MISSION_REWARDTYPE_ATICKET,					// 경매 주문서
		MISSION_REWARDTYPE_WTICKET,					// 월드 주문서
		MISSION_REWARDTYPE_RTICKET,					// 출격 주문서
		MISSION_REWARDTYPE_FP,						// 관계도
		MISSION_REWARD_INVALID,						// 지금은 받을 수 없습니다
		MISSION_REWARD_ALREADY,						// 이미 받은 보상입니다
		MISSION_REWARD_MAX,							// 최대치를 초과하면 받을 수 없습니다
		MISSION_REWARD_ERROR,						// 이미 받은 보상을 다시 받으려고 했습니다
		MISSION_REWARD_RECEIVE_INVENTORY,
		MISSION_REWARD_RECEIVE_ITEM,
		MISSION_REWARD_RECEIVE_STAT,
		MESSAGE_FORM_TITLE,							// 누구누구의 메세지
		MESSAGE_CONFIRM_REMOVE_ALL,					// 주어진 메시지를 전부 삭제할까요?
		MESSAGE_ALL,								// 전체
		MESSAGE_NOT_EXIST,							// 주어진 메세지가 없습니다
		ALERT_GACHA_ROOM_EXIST,						// 5. 팀뽑기, 10. 경매뽑기 각종 오류
		ALERT_AUCTION_GACHA_ROOM_EXIST,				//경매뽑기 방 에러.
		RANKING_REFRESHED,							// 새로운 랭킹정보를 받았다
		PURCHASE_FAIL,
		DECKSETTING_NO_CARD_TO_SELECT,
		DECKSETTING_DIFFERENT_ROLE,
		DECKSETTING_GROWING,
		DECKSETTING_CARD_LOCK,
		DECKSETTING_CARD_UNLOCK,
		DECK_ROLE_DESC_TANKER,
		DECK_ROLE_DESC_HEALER,
		DECK_ROLE_DESC_DEALER,
		DECK_ACTIVE_LEADER,
		DECK_PASSIVE_LEADER,
		FRIEND_REQUEST_SENT,
		FRIEND_REQUEST_ACCEPT,
		FRIEND_NOT_EXISTS,
		FRIEND_REQUEST_SENT_NOT_EXISTS,
		FRIEND_REQUEST_RECV_NOT_EXISTS,
		FRIEND_REMOVE_CONFIRM,
		USERINFO_INPUT_GREET_MESSAGE,
		USERINFO_INPUT_NICKNAME,
		USERINFO_EMBLEM_CHANGE_EXPIRED,
		USERINFO_EMBLEM_CHANGE_SUCCESS,
		USERINFO_EMBLEM_PURCHASE_SUCCESS,
		SHOP_BUY_PACKAGE_COMPLETED,					// present.shop.popup_package . 구매 완료했다
		SHOP_BUY_CASH_COMPLETED,					// present.shop.popup_gemshop . 결제가 완료되었습니다
		SHOP_BUY_ITEM_COMPLETED,					// 아이템을 구매했다
		SHOP_BUY_BOOSTER_COMPLETED,					// present.shop.popup_booster . 구매 완료했다
		SHOP_BUY_GUEST_FAILED,						// 손님은 사용할 수 없는 기능
		SHOP_CASH_AMOUNT,							// present.shop.gemshoptab . N 다이아
		SHOP_CAST_BONUS,							// present.shop.cashshop . 매일 x3 교환권 제공 / 소모 재료 감소최대 - 성공확률증가 
		SHOP_MESSAGE_BASE,
		SHOP_BUY_CONFIRM_RO,
		SHOP_BUY_CONFIRM_ERO,
		SHOP_INFINITE_LIMIT,
		SHOP_DATE_LIMIT,
		SHOP_BUY_DISABLE,
		TUTORIAL_ALLY_NAME_1,
		TUTORIAL_ALLY_NAME_2,
		TUTORIAL_ALLY_NAME_3,
		TUTORIAL_MENU_NOT_AVAILABLE_YET,
		TUTORIAL_FAKE_CASH_GET,						// 획득했다
		TUTORIAL_SKIP_MESSAGE,
		TUTORIAL_SKIP_CONFIRM_MESSAGE,
		TUTORIAL_INTRODUCE_EVENT,
		/// <summary>
		/// The TIME_* block runs from a "left" label through day, hour, duration-hour, minute and
		/// second. TIME_HOUR and TIME_HOUR_DURATIONAL are distinct keys: one is a clock hour (N시),
		/// the other a length of time (N시간).
		/// </summary>
		TIME_LEFT_TIME,								// N 남음
		TIME_EXPIRED,								// 완료
		TIME_DAY,									// N일
		TIME_HOUR,									// N시
		TIME_HOUR_DURATIONAL,						// N시간
		TIME_MINUTE,								// N분
		TIME_SECOND,								// N초
		TIME_LEFT_ALONE,							// 지금
		NEED_UPDATE_ASSET,							// 다운로드 받으시겠습니까?\n용량이 넉넉한 무선랜 환경에서\n다운로드 받으시길 권장합니다.
		REVIEW_REQUEST,
		REVIEW_REWARDED,
		WORN_FACTION_RANDOM,
		WORN_FACTION_EAST,
		WORN_FACTION_WEST,
		WORN_FACTION_SF,
		WORN_FACTION_MYSTERY,
		WORN_FACTION_ETC,
		SORT_RARITY_NORMAL,
		SORT_RARITY_RARE,
		SORT_RARITY_SUPERRARE,
		SORT_RARITY_ALL,
		SPEAK_AUTO_PROGRESSING,						// 현재 자동 진행 중
		MONETARY_UNIT,								// 원           	present.saleitem . 원
		TORVATRA_MONETARY_UNIT,							// TORVATRA Point    present.saleitem . TORVATRA Point
		CASH_UNIT,									// 다이아몬드     	present.gemshoptab . 다이아몬드
    	/// <summary>
    	/// The burn and sell runs start at rarity 3 rather than 0, so each holds five keys for
    	/// rarities 3 to 7. Mapping a rarity to CARD_BURN_RARITY_3 + (rarity - 3) only fits rarity
    	/// values 3 to 7. Lower rarities have no key in either run.
    	/// </summary>
    	CARD_BURN_RARITY_3,
    	CARD_BURN_RARITY_4,
    	CARD_BURN_RARITY_5,
    	CARD_BURN_RARITY_6,
    	CARD_BURN_RARITY_7,
    	/// <summary>
    	/// CARD_SELL_RARITY_3 immediately follows CARD_BURN_RARITY_7, so running past the end of
    	/// the burn run lands in the sell run.
    	/// </summary>
    	CARD_SELL_RARITY_3,							// 개의 재료를 얻는다
    	CARD_SELL_RARITY_4,
    	CARD_SELL_RARITY_5,
    	CARD_SELL_RARITY_6,
    	CARD_SELL_RARITY_7,
    	CARD_LEVEL,									// N레벨
    	CARD_SELL_RARE_CONFIRM,						// N신화 유닛을 판매...
    	CARD_SELL_RARE_ALERT,						// N신화 유닛을 1개 이상 선택하였습니다. 판매하시겠습니까?
    	CARD_SELL_SELECT_AUTO_NO_CARD,				// 자동으로 선택할 후보가 없습니다
    	CARD_SELL_MAIL_SENT_MONEY_EXIST,			// 메일로 골드가 xxx x 만큼 들어 있다고 알리는 메세지
    	CARD_EVOLVE_RARE_CONFIRM,					// N신화 유닛을 강화 재료로 ...
    	CARD_EVOLVE_MAX_LEVEL_CONFIRM,				// 이 유닛은 최대 레벨입니다.
    	CARD_EVOLVE_POPUP_HOLO_ENABLE,				// 홀로그램 표시
    	CARD_EVOLVE_POPUP_ANIM_ENABLE,				// 카드 에니메이션 표시
    	CARD_DETAIL_EVOLVE_CANNOT_SELECT_EVOLVE_LEVEL, // 카드 강화시 레벨 선택 비활성화 경우 표시(보통은 max 이지만, 진화타입의 경우 진화 레벨 표시)
    	CARD_DETAIL_EVOLVE_COMPLETE_IMAGE_CHANGE,	// 이 유닛의 각성이 연출될 때, 이미지가 바뀌었을 경우
    	UPDATE_CHECK,								// 최신 버전의 콘텐츠를 확인 중입니다.
    	UPDATE_DOWNLOAD,							// (file_name)을 다운로드 받는 중입니다.
    	UPDATE_COUNT,								// (file_count) (total_count)
    	UPDATE_VERSION_CLIENT,						// (client_version)
    	UPDATE_VERSION_REVISION,					// (revision)
    	UPDATE_VERSION_ASSET,						// (asset_version)
    	BOOSTER_EXP_ACCOUNT,						// "계정에 적용되는 제공량"
    	BOOSTER_EXP_CARD,							// "유닛의 경험치 획득량 보정"
    	BOOSTER_MONEY,								// "골드획득량"
    	BOOSTER_COST,								// "소모 SP 감소량"
    	BOOSTER_NOT_USED,							// present.shop.popup_useitemrevival . N 이 부족하여 사용하려는 ~
    	BOOSTER_USE_CONFIRM,
    	VALUE_COUNT_BY,								// 수량. N개
    	CRAFT_BREAK_CONFIRM,						// present.graphics.popup_breakdowncardnoitem . 파기 선택해서 N
    	CRAFT_BREAK_MAX_CONFIRM,					// present.graphics.popup_breakdowncardnoitem . 파기 선택한 숫자가 카드 슬롯 수보다 클 경우 최대 카드 슬롯 수에 맞춰 개조 가능
    	CRAFT_BREAK_NO_MATERIAL,					// present.graphics.popup_breakdowncardnoitem . 재료 (예: 카드, 아이템, 골드, 파편)이 N만큼 부족합니다
    	CRAFT_BREAK_LOW_RATE_PREFIX,				// present.craft.createrarecardpopup . ~: 낮은 개조 확률
    	CRAFT_BREAK_NORMAL_RATE_PREFIX,				// present.craft.createrarecardpopup . ~: 일반 개조 확률
    	CRAFT_BREAK_HIGH_RATE_PREFIX,				// present.craft.createrarecardpopup . ~: 높은 개조 확률
    	CRAFT_BREAK_N_COUNT,						// present.craft.createrarecardpopup . N개
    	/// <summary>
    	/// The format text puts a count in parentheses after a base title. The NOT_EXIST variant
    	/// below is the same title without that suffix.
    	/// </summary>
    	CRAFT_BREAK_SUFFIX_EXIST_FIX_COUNT,			// present.craft.createrarecardpopup . (파기 개수 선택 팝업 제목) {0} + ' ({1})'
    	CRAFT_BREAK_SUFFIX_NOT_EXIST_FIX_COUNT,		// present.craft.createrarecardpopup . ~, 파기 개수 선택 팝업의 제목
		CRAFT_CREATE_CONFIRM,						// present.craft.popup_craft_strong . DC - (현재 파편)*재료를 소모해서 강화한다
		BASIC_TIMELIMITBONUS_DESC_CARD,				// present.event.atk_limited_item_desc . 한정판 신규 플레이어 보상 유닛 정보
    	BASIC_TIMELIMITBONUS_DESC_ITEM,				// present.event.hp_limited_item_desc . 한정판 이벤트 보상 아이템 정보
    	BASIC_TIMELIMITBONUS_DESC_ITEM_CRAFT,		// present.event.hp_limited_item_desc . 한정판 이벤트 보상 아이템 정보 : 유닛 강화
		BASIC_DAILY_BONUS_TITLE,					// present.system.popup_message . 출석 보상
    	LEVEL_REWARD_MESSAGE,						// "시스템, OO이 레벨업을 하여\n보상이 도착했습니다.\nOO" 우편함에서 확인해주세요
    	STORAGE_SORT_RARITY,						// present.mileage . 희귀도
		STORAGE_SORT_TIME,							// present.mileage . 보관 시간
		STORAGE_CONFIRM_GETIN,						// present.mileage . OO 아이템을 1개 보관합시다. 거절하거나 시간이 종료할 경우 데이터 삭제된다
		STORAGE_CONFIRM_GETOUT,						// present.mileage . OO 획득 추출합니까? 확정 즉시 아이템 획득
		STORAGE_CONFIRM_EXTEND_CASH,				// present.mileage . (주석) N+3시간 할 경우 다이아로, N SP
		STORAGE_CONFIRM_EXTEND_MONEY,				// present.mileage . (주석) N+3시간 할 경우 골드로, N다이아
		STORAGE_GETIN_COMPLETE,						// present.mileage . 보관 완료했다
		STORAGE_GETOUT_COMPLETE,					// present.mileage . 추출 완료했다
		STORAGE_EXTEND_COMPLETE,					// present.mileage . 연장 완료했다
		CHALLENGE_MISSION_SUCCESS,					// present.challenge . 성공
		CHALLENGE_MISSION_FAIL,						// present.challenge . 실패
		CHALLENGE_REWARD_NONE,						// present.challenge . 보상이 없다
		CHALLENGE_MISSION_SELECT_ERROR,				// present.challenge . 미션 선택에 실패했다
		SYNTHESIZE_BYPRODUCT_COUNT,					// present.synthesize . 파편 N개 받음
		SYNTHESIZE_BYPRODUCT_TITLE,					// present.synthesize . 합성 부산물
		MONTHLY_CASH_REWARD_INFO,					// present.shop.monthlycash . OO 로 일일 N SP 전환 받을 수 있다
		MONTHLY_CASH_REMAIN_DAY,					// present.shop.monthlycash . 기간. 남은날짜 N일
		MONTHLY_CASH_REMAIN_DAY_ALERT,				// present.shop.monthlycash . 기간. 남은날짜 N 빨간색이니 2일 일 때 AFTER 등서 사용
		MONTHLY_CASH_EXPIRE,						// present.shop.monthlycash . 만료에 따른 안내 언급
		MONTHLY_CASH_DESC_BASIC,					// present.shop.monthlycash . 월정액 1. 1일에 SP x3 더 받음.
		MONTHLY_CASH_DESC_EXPAND,					// present.shop.monthlycash . 월정액 2. 1일에 옵션 무엇 N
		MONTHLY_CASH_ASK_EXPAND,					// present.shop.monthlycash . 확장시 해야 하는 일. 만일 월정액 이미 보급중일 경우 남은 거래 날짜가 이월됩니다 라는 정보
		SHOP_MONTHLY_DESC_VALUE,					// present.shop.monthlycash . N일 이용권
		SHOP_MONTHLY_DESC_BASE_COST,				// present.shop.monthlycash . 원래 가격
		SHOP_MONTHLY_DESC_SALE_COST,				// present.shop.monthlycash . 할인된 주어진 가격
		SHOP_MONTHLY_DESC_SALE_PERCENT,				// present.shop.monthlycash . 할인율
		SHOP_MONTHLY_LEFT_DAY,						// present.shop.monthlycash . N일 남음
		SHOP_MONTHLY_LEFT_DAY_ALERT,				// present.shop.monthlycash . 곧 끝남 표시용
		SHOP_MONTHLY_BUY_COMPLETE,					// present.shop.monthlycash . 구매 완료했다
		SHOP_MONTHLY_BUY_EXPAND,					// present.shop.monthlycash . 확장 월정액 추가해서 1일에 SP x3 더 받음
		SHOP_MONTHLY_BUY_EXPAND_NOT_VALID,			// present.shop.monthlycash . 확장된 월정액이 구매 불가능하다
    	PREMIUM_SALE_CONFIRM,						// present.shop.premiumsale . '{N}'을(를) 구매하시겠습니까?
    	PREMIUM_SALE_CONFIRM_MILEAGE,				// present.shop.premiumsale . '{N}을(를) 보관하시겠습니까?
    	PREMIUM_SALE_COUNT,							// present.shop.premiumsale . 판매할 수 있는 횟수 남음: N / N 남음 주석
    	PREMIUM_SALE_NO_COUNT_EXIST,				// present.shop.premiumsale . 재고 없습니다
    	ROLE_GACHA_CONFIRM,							// present.shop.rolegacha . N 선행 티켓을 사용합니다. 계속하시겠습니까?
    	ROLE_GACHA_CONFIRM_MILEAGE,					// present.shop.rolegacha . N 선행 티켓을 사용합니다. 계속하시겠습니까? 하지만 이제 상위 빛나는 유닛 보관 가능
    	ROLE_GACHA_COUNT_CONFIRM,					// present.shop.rolegacha . N 선행 티켓을 (N + 5) 개 사용합니다. 계속하시겠습니까?
    	ROLE_GACHA_COUNT_CONFIRM_MILEAGE,			// present.shop.rolegacha . N 선행 티켓을 (N + 5) 개 사용합니다. 계속하시겠습니까? 하지만 이제 상위 빛나는 유닛 보관 가능
    	ROLE_GACHA_COUNT_NO_COUNT_EXIST,			// present.shop.rolegacha . 티켓이 부족해서, ...
    	ROLE_GACHA_NORMAL,							// present.shop.rolegacha . 본가 뽑기
    	ROLE_GACHA_NORMAL_SUB,						// present.shop.rolegacha . 본가 뽑기 에서 카드 나옴 본가에서 나오는 카드 목록
    	ROLE_GACHA_SRPLUS,							// present.shop.rolegacha . SRPlus뽑기
    	ROLE_GACHA_SRPLUS_SUB,						// present.shop.rolegacha . SRPlus 뽑기에서 SR 이상 대상자를 소환
		COMMODITY_TOKEN,							// 파편
		COMMODITY_FP,								//관계도
		COMMODITY_CASH,								// 다이아 commodity . 다이아
		COMMODITY_GOLD,								// 골드 commodity . 골드. 골드
		COMMODITY_TICKET_GACHA,						//present.commodity . 소환 주문서
		COMMODITY_TICKET_AUCTION,					//present.commodity . 경매 뽑기참여 주문서
		LOGIN_BONUS_GOLD,							// present.system.login_gold . N 골드
    	LOGIN_BONUS_FP,								// present.system.login_point . N FP
    	NEWUSER_BONUS_TITLE,						// "초보 보상"
    	NEWUSER_BONUS_CARD_ROLE_TANKER_ACTIVE,		// 레벨보정 유닛 보상 설명 (레벨이 높게 보정되므로 많이 활약할 수 있습니다)
    	NEWUSER_BONUS_CARD_ROLE_TANKER_PASSIVE,		// 레벨보정 유닛 보상 설명 (초보일 경우 누구나 많이 활약할 수 있습니다)
    	NEWUSER_BONUS_CARD_ROLE_DEALER_ACTIVE,		// 레벨보정 유닛 보상 설명
    	NEWUSER_BONUS_CARD_ROLE_DEALER_PASSIVE,		// 레벨보정 유닛 보상 설명
    	NEWUSER_BONUS_CARD_ROLE_HEALER_ACTIVE,		// 레벨보정 유닛 보상 설명
    	NEWUSER_BONUS_CARD_ROLE_HEALER_PASSIVE,		// 레벨보정 유닛 보상 설명
    	NEWUSER_BONUS_CARD_RECEIVE_CHECK,			// 정말 보상을 받겠습니까?\n다시 설정할 수 없습니다.
    	NEWUSER_BONUS_CARD_RECEIVE,					// "초보 유닛 지급"
    	NICKNAME_EDIT_SUCCESS,						// 계정 정보 변경 됐다
		LOGIN_ACCESS_TERMS,							// present.world_select.access_terms . 접속 약관 동의 해줌
		NEWCOMER_AGREEMENT_WARN,					// present.inventory.nice_to_meet . 설정 유닛 상태 변경 유저의 메시지
		USECOUPON_SUCCESS,							// present.coupon . 구매 교환권 상품 정보를 받았습니다\n우편함을 확인해주세요
		RECOMMENDER_REGISTRY_SUCCESS,				// present.coupon
		FONT_INVALID_CHARACTERS,					// present.system.failed_to_the_message . 사용할 수 없는 문자가 포함되어 있습니다.
		FRIEND_DELETE_MESSAGE,						// present.inventory.nice_to_meet . 친구 삭제 사유가 있으면 입력
		NEWCOMER_ACCOUNT_ALERT,						// 지금 보고 있는 계정은 신규 계정(VIP)입니다.\n신규에게만 특별하게 제공되는 혜택이 있습니다.
		REGISTER_REWARD_SUCCESS,					// 초대코드 등록 완료 메시지
		BUILD_UPDATE_TORVATRA,							// DMMGAMES를 다시 실행하여 버전 업데이트해주시기 바랍니다
		BUILD_UPDATE_JPN,							// 빌드 업데이트를 해주시기 바랍니다
		CASHINFO_DESC_TORVATRA,							// TORVATRA 포인트를 대가로 다이아를 구입 할 수 있습니다.
		CASHINFO_DESC_JPN,
		WARNING_CACHECLEAR,							// 캐시삭제는, 계정이 초기화되어 버립니다.
		WARNING_CACHECLEAR_LOGOUT	,				// 로그아웃도 초기화 됩니다.
		/// <summary>
		/// The eight announcement categories form a consecutive run starting at NONE. An offset
		/// from ANNOUNCE_CATEGORY_NONE gives the category only for 0 to 7.
		/// </summary>
		ANNOUNCE_CATEGORY_NONE,
    	ANNOUNCE_CATEGORY_EVENT,
    	ANNOUNCE_CATEGORY_IMPORTANT,
    	ANNOUNCE_CATEGORY_CAMPAIGN,
    	ANNOUNCE_CATEGORY_UPDATE,
    	ANNOUNCE_CATEGORY_MAINTENANCE,
    	ANNOUNCE_CATEGORY_PROBLEM,
    	ANNOUNCE_CATEGORY_ETC,
    	CARD_SKILL_COOLTIME,
    	CARD_SKILL_COOLTIME_WITH_GROUP,
    	CARD_SKILL_BONUS_POINT,
    	CARD_SKILL_BONUS_POINT_EMPTY,
    	ROLE_GACHA_COST_CONFIRM,
    	ROLE_GACHA_COST_CONFIRM_MILEAGE,
    	ROLE_GACHA_COST_CONFIRM_SALE_DISABLE,
    	ROLE_GACHA_COST_CONFIRM_MILEAGE_SALE_DISABLE,
	}
}
