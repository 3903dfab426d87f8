using Shared.Dimension;

namespace Shared.DataClass
{
	/// <summary>
	/// Log codes come from declaration order. Inserting a member renumbers every later entry,
	/// including the Elite and Challenge ones.
	/// </summary>
	[JsonSerializable]
	public enum BattlwWebSocketLogType
	{
		None,                           /// 없음
		Speak,                          /// 말하기
		Message,                        /// 시스템 유저 메시지
		SkillUse,                       /// 스킬 사용
		SkillHit,                       /// 스킬 타격 처리
		Buff,                           /// 버프 획득
		BuffExpire,                     /// 버프 만료
		SkillPassive,                   /// 패시브
		StatChange,                     /// 스탯 변화 (버프)
		MaxHpChange,                    /// Max체력 변화
		MemberRefresh,                  /// 멤버 지원자. (탈주자 대체용)
		/// <summary>
		/// BattleStart and LoadingComplete mark the start of a battle and the change from loading
		/// to waiting.
		/// </summary>
		BattleStart,                    /// 배틀 시작
		LoadingComplete,                /// 로딩 끝 -> 대기
		MemberChange,                   /// 배틀 멤버 최종 변경
		Revive,                         /// 부활ㄹ
		Kill,                           /// 유닛 죽음
		ChangeImage,                    /// 배틀 이미지 바꾸기
		ChangeOpenCost,                 /// 배틀 SP바꾸기
		ChangeOpenState,                /// 배틀 상태 변경
		EndSolo,                        /// 솔로배틀 종료
		EndSummon,                      /// 소환배틀 종료
		EndElite,                       /// 당직배틀 종료
		EndWorldBoss,                   /// 월보스배틀 종료
		/// <summary>
		/// EndEndlessArea is kept in place even though its comment marks it unused. Removing it
		/// would shift every later code.
		/// </summary>
		EndEndlessArea,                 /// 엔들레스배틀 종료     // 사용 안함
		SkillTargetChange,              /// 휴식 등에 죽었는데 스킬 타겟이 됨
		SkillCasting,                   /// 스킬 캐스팅 (분리)
		SkillInterrupt,                 /// 스킬 차단
		SkillDamage,                    /// 인터럽트 후속 데미지
		NormalAttackDamage,             /// 일반 공격 동시에 때렸을 때
		NormalAttackTime,               /// 일반공격으로 최종 턴 종료
		/// <summary>
		/// BattleEnd has no comment of its own. Its position fixes its code at 30.
		/// </summary>
		BattleEnd,
		SummonReady,                    /// the summon phase (EliteStart to EliteAway) runs from here
		EliteStart,                     /// 당직배틀 소환 요청(첫번째 유저가 게스트 모드로 소환 요청)
		EliteMemberChange,              /// 당직배틀 소환 멤버 추가 변경에 의한 당직 ui 변경
		/// <summary>
		/// Sent from the guest summoner to the other users. A recipient can agree to summon or
		/// agree to join the elite battle.
		/// </summary>
		EliteSummonRequest,             /// 게스트 소환자 -> 다른 유저에게 소환 요청 함. 상대 유저는 소환동의, 또는 당직전 참가 동의를 할 수 있다. (요청하는 쪽은 타원 대기)
		EliteBattleStart,               /// 당직 배틀 시작
		EliteSummonAgree,               /// 소환동의
		EliteSummonCancel,              /// 소환 요청 취소
		EliteDismissed,                 /// 당직 소환 해체
		EliteAway,                      /// 당직전 나감. 대기자 처리해야 됨.
		SummonCancel,                   /// to here
		EliteEnd,                       /// 당직 배틀 종료ㅡ몬스터를 잡아서 종료
		ChallengeUpdate,				/// 챌린지 미션 상태 갱신
		/// <summary>
		/// Last member. Add new log kinds after this one.
		/// </summary>
		ChallengeEnd // 챌린지 배틀 종료
	}
}
